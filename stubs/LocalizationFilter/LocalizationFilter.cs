// Stand-in for Microsoft.Samples.LocalizationFilter, a component that serves the forms designer;
// at run time it does nothing.
using System.ComponentModel;

namespace Microsoft.Samples
{
    public class LocalizationFilter : Component
    {
    }
}
