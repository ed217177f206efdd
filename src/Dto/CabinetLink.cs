using TorraLia.Display.Cache;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Class to create an request link or get cabinet and size
    /// </summary>
    public class CabinetLink
    {
        /// <summary>
        /// Every link starts with this prefix; BuildLinkFrom reads a link with or without it.
        /// </summary>
        private const string Prefix = "http://base.ledscreens.example/pribeno";

        #region Properties (3) 

        /// <summary>
        /// Cabinet selected
        /// </summary>
        public BaseCabinet Cabinet { get; set; }

        /// <summary>
        /// Request width
        /// </summary>
        public int RequestWidth { get; set; }

        /// <summary>
        /// Request height
        /// </summary>
        public int RequestHeight { get; set; }

        #endregion Properties 

        #region Methods (3)

        /// <summary>
        /// Create Interface from link
        /// </summary>
        /// <param name="buildLinkStr">Build link from html</param>
        /// <returns></returns>
        public static async Task<(BaseCabinet cabinet, int width, int height)> BuildLinkFrom(string buildLinkStr)
        {
            // Catalogue form: cabinet name, then ":" and the requested size written as
            // widthxheight. The name group is greedy, so the last ":" before the size is the one
            // that splits it off.
            string pattern = $"(?<cName>[A-Z -].+)[:](?<rWidth>\\d+)[x](?<rHeight>\\d+)";

            // A full link is read without its prefix.
            if (buildLinkStr.StartsWith($"{Prefix}:")) buildLinkStr = buildLinkStr.Substring(Prefix.Length + 1);

            // A leading 'c' selects the custom-cabinet form, c:pitch:width:height:widthxheight; an
            // empty string throws at this index.
            if (buildLinkStr[0] == 'c')
                pattern = $"c:(?<cPitch>\\d+([.,]\\d+)?)[:](?<cWidth>\\d+)[:](?<cHeight>\\d+)[:](?<rWidth>\\d+)[x](?<rHeight>\\d+)";

            Regex regex = new Regex(pattern);

            var match = regex.Match(buildLinkStr);

            if (match.Success)
            {
                var cName = match.Groups["cName"].Value;
                var cPitch = match.Groups["cPitch"].Value == string.Empty ? 0 : System.Convert.ToDouble(match.Groups["cPitch"].Value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                var cWidth = match.Groups["cWidth"].Value == string.Empty ? 0 : System.Convert.ToInt32(match.Groups["cWidth"].Value);
                var cHeight = match.Groups["cHeight"].Value == string.Empty ? 0 : System.Convert.ToInt32(match.Groups["cHeight"].Value);
                var rWidth = match.Groups["rWidth"].Value == string.Empty ? 0 : System.Convert.ToInt32(match.Groups["rWidth"].Value);
                var rHeight = match.Groups["rHeight"].Value == string.Empty ? 0 : System.Convert.ToInt32(match.Groups["rHeight"].Value);

                // A custom link rebuilds the cabinet with equal pitches, so a horizontal pitch
                // that differs from the vertical one does not survive a round trip.
                if (buildLinkStr[0] == 'c')
                    return (BaseCabinet.GetCustomizeCabinet(cPitch, cWidth, cHeight), rWidth, rHeight);

                BaseCabinet cabinet;
                // The name decides which catalogue is searched; a name absent from that catalogue
                // gives null and the method returns (null, 0, 0).
                if (cName.Contains("NikoLight"))
                    cabinet = await CabinetCache.GetImpByName(cName);
                else
                    cabinet = await CabinetCache.GetChiByName(cName);

                if (cabinet != null)
                    return (cabinet, rWidth, rHeight);
            }

            // Also returned when the regex does not match, so callers must test the cabinet for
            // null.
            return (null, 0, 0);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cabinet">Cabinet selected</param>
        /// <param name="requestWidth">Cabinet width</param>
        /// <param name="requestHeight">Cabinet height</param>
        public CabinetLink(BaseCabinet cabinet, int requestWidth, int requestHeight)
        {
            this.Cabinet = cabinet;
            RequestWidth = requestWidth;
            RequestHeight = requestHeight;
        }

        /// <summary>
        /// To string override
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only a full Cabinet is written by name; any other BaseCabinet, such as a custom one,
            // is written by pitch and size so it can be rebuilt without the catalogue.
            if (this.Cabinet is Cabinet)
                return $"{Prefix}:{this.Cabinet.Name}:{RequestWidth}x{RequestHeight}";
            else
                return $"{Prefix}:c:{this.Cabinet.PitchV}:{this.Cabinet.Width}:{this.Cabinet.Height}:{RequestWidth}x{RequestHeight}";
        }

        #endregion Methods 
    }
}
