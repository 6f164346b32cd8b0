/*
 * Declares a get-only contract through which callers reach diagnostics, server, instrument and
 * detector objects from two imported libraries.
 */
namespace Talrelor.ACQUITY
{
using INSTRUMENTIFCLib;
using AltusA10FLServerLib;

    public interface IServerLib
    {
       IFLRDiagnostics IDiag 
		{
            get;
		}
		
		FLRServerClass FLRServerClass 
		{
            get;
        }

       IInstrument IInstr
		{
			get;
		}

       IInstrument3 IInstr3
		{
			get;
		}

       IDetector IDetector
		{
			get;
		}
    }
}
