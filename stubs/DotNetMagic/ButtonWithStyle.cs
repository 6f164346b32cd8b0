// Stand-in for Crownwood.DotNetMagic's styled button: a plain Windows Forms button.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public class ButtonWithStyle : Button
    {
    }
}
