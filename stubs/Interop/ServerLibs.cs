// Stand-ins for the COM interop types of the instrument and FLR server type libraries: empty types,
// enough for IServerLib to compile; nothing calls them.
namespace INSTRUMENTIFCLib
{
    public interface IInstrument
    {
    }

    public interface IInstrument3
    {
    }

    public interface IDetector
    {
    }
}

namespace AltusA10FLServerLib
{
    public interface IFLRDiagnostics
    {
    }

    public class FLRServerClass
    {
    }
}
