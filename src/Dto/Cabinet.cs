using TorraLia.Display.Language;
using Newtonsoft.Json;

namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Cabinet for LED screen
    /// </summary>
    public class Cabinet : BaseCabinet
    {
        #region Properties (20) 

        /// <summary>
        /// Long name of cabinet
        /// </summary>
        [JsonProperty(Order = 5)]
        public string LongName { get; set; }

        /// <summary>
        /// Format of cabinet
        /// </summary>
        [JsonProperty("Type", Order = 6)]
        public Format Format { get; set; }

        /// <summary>
        /// Width of LED board in px
        /// </summary>
        [JsonProperty(Order = 9)]
        public int LedBoardWidth { get; set; }

        /// <summary>
        /// Height of LED board in px
        /// </summary>
        [JsonProperty(Order = 10)]
        public int LedBoardHeight { get; set; }

        /// <summary>
        /// Depth of cabinet in mm
        /// </summary>
        [JsonProperty(Order = 13)]
        public double Depth { get; set; }

        /// <summary>
        /// Weight of cabinet in Kg
        /// </summary>
        [JsonProperty(Order = 14)]
        public double Weight { get; set; }

        /// <summary>
        /// Average power consumption in W / m²
        /// </summary>
        [JsonProperty(Order = 15)]
        public int AveragePowerConsumption { get; set; }

        /// <summary>
        /// Max power consumption in W / m²
        /// </summary>
        [JsonProperty(Order = 16)]
        public int MaxPowerConsumption { get; set; }

        /// <summary>
        /// Led type used in cabinet
        /// </summary>
        [JsonProperty(Order = 17)]
        public LedType LedType { get; set; }

        /// <summary>
        /// Width of LED in mm
        /// </summary>
        [JsonProperty(Order = 18)]
        public int LedWidth { get; set; }

        /// <summary>
        /// Height of LED in mm
        /// </summary>
        [JsonProperty(Order = 19)]
        public int LedHeight { get; set; }

        /// <summary>
        /// Brightness of LED Panel in Nit
        /// </summary>
        [JsonProperty(Order = 20)]
        public int Brightness { get; set; }

        /// <summary>
        /// Refresh rate of LED Panel in Hz
        /// </summary>
        [JsonProperty(Order = 21)]
        public int RefreshRate { get; set; }

        /// <summary>
        /// Contrast ratio
        /// </summary>
        [JsonProperty(Order = 22)]
        public string Contrast { get; set; }

        /// <summary>
        /// Grayscale
        /// </summary>
        [JsonProperty(Order = 23)]
        public int GrayScale { get; set; }

        /// <summary>
        /// Level of screen protection
        /// </summary>
        [JsonProperty(Order = 24)]
        public string ProtectionLevel { get; set; }

        /// <summary>
        /// Materials of cabinet
        /// </summary>
        [JsonProperty(Order = 25)]
        public string Materials { get; set; }

        /// <summary>
        /// Maintenance type
        /// </summary>
        [JsonProperty(Order = 26)]
        public Maintenance Maintenance { get; set; }

        /// <summary>
        /// Curved enabled
        /// </summary>
        [JsonProperty(Order = 27)]
        public double Curved { get; set; }

        /// <summary>
        /// Cabinet price
        /// </summary>
        [JsonProperty(Order = 28)]
        public double CabinetPrice { get; set; }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Constructor
        /// </summary>
        public Cabinet() { }

        #endregion Constructors 

        #region Methods (1) 

        /// <summary>
        /// String description
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Includes the translated Format, so the text depends on the current culture, e.g. "X
            // (P2.5 (Intérieur))" under fr-FR.
            return $"{Name} (P{PitchV} ({i18n.Word(this.Format)}))";
        }

        #endregion Methods 
    }
}
