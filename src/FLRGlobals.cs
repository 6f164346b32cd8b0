using System.Xml;

namespace Talrelor.ACQUITY
{
    public static class FLRGlobals
    {
        /// <summary>
        /// The units of channel A's signal in a status document: the Energy text when the channel
        /// reports the lamp's energy (DataType "Energy"), else emission units.
        /// </summary>
        public static string SignalUnits(XmlNode root)
        {
            if (root["ChannelA"]["DataType"].InnerText == "Energy")
                return Resources.GetString("Energy");

            return Resources.GetString("EmissionUnits");
        }
    }
}
