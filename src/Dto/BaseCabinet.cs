using System;
using TorraLia.Display.Language;
using TorraLia.Display.Tools;
using Newtonsoft.Json;

namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Cabinet for LED screen
    /// </summary>
    public class BaseCabinet
    {
        /// <summary>
        /// Id in databse
        /// </summary>
        [JsonProperty("CabinetId", Order = 1)]
        public long Id { get; set; }

        /// <summary>
        /// Brand of cabinet
        /// </summary>
        [JsonProperty(Order = 2)]
        public string Brand { get; set; }

        /// <summary>
        /// Model of cabinet
        /// </summary>
        [JsonProperty(Order = 3)]
        public string Serie { get; set; }

        /// <summary>
        /// Name of cabinet
        /// </summary>
        [JsonProperty(Order = 4)]
        public string Name { get; set; }

        /// <summary>
        /// Pitch vertical for cabinet
        /// </summary>
        [JsonProperty(Order = 7)]
        public double PitchV { get; set; }

        /// <summary>
        /// Pitch horizontal for cabinet
        /// </summary>
        [JsonProperty(Order = 8)]
        public double PitchH { get; set; }

        /// <summary>
        /// Width in mm
        /// </summary>
        [JsonProperty(Order = 11)]
        public int Width { get; set; }

        /// <summary>
        /// Height in mm
        /// </summary>
        [JsonProperty(Order = 12)]
        public int Height { get; set; }

        /// <summary>
        /// Display and identify cabinet
        /// </summary>
        [JsonIgnore]
        public string Display => $"{Name} (P{PitchV})";

        /// <summary>
        /// Horizontal resolution
        /// </summary>
        [JsonIgnore]
        public int HorizontalResolution => NumericTools.i32(Math.Floor(Width / PitchH));

        /// <summary>
        /// Vertical resolution
        /// </summary>
        [JsonIgnore]
        public int VerticalResolution => NumericTools.i32(Math.Floor(Height / PitchV));

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseCabinet() { }

        #region Methods (3) 

        /// <summary>
        /// String description
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows only the vertical pitch, so two cabinets differing only in horizontal pitch
            // look the same here and in Display.
            return $"{Name} (P{PitchV})";
        }

        /// <summary>
        /// Create a new cabinet with parameters
        /// </summary>
        /// <param name="pitch">Pitch of cabinet</param>
        /// <param name="width">Width of cabinet</param>
        /// <param name="height">Height of cabinet</param>
        /// <returns></returns>
        public static BaseCabinet GetCustomizeCabinet(double pitch, int width, int height)
        {
            // Both pitches are set from the single value; the Id and Name come from pitch, width
            // and height only, so equal inputs give equal cabinets.
            return new BaseCabinet
            {
                Id = CabinetTools.GetId("CustomCabinet", pitch, width, height),
                Brand = i18n.Word("Custom cabinet"),
                Serie = i18n.Word("Custom cabinet"),
                Name = $"Cs_{pitch.ToString("0.000")}_{width}_{height}",
                PitchV = pitch,
                PitchH = pitch,
                Width = width,
                Height = height
            };
        }

        /// <summary>
        /// Create a new cabinet with parameters
        /// </summary>
        /// <param name="pitch_v">Vertical pitch of cabinet</param>
        /// <param name="pitch_h">Horizontal pitch of cabinet</param>
        /// <param name="width">Width of cabinet</param>
        /// <param name="height">Height of cabinet</param>
        /// <returns></returns>
        public static BaseCabinet GetCustomizeCabinet(double pitch_v, double pitch_h, int width, int height)
        {
            // The Id and Name use only the vertical pitch, so two cabinets that differ only in
            // horizontal pitch get the same Id and Name.
            return new BaseCabinet
            {
                Id = CabinetTools.GetId("CustomCabinet", pitch_v, width, height),
                Brand = i18n.Word("Custom cabinet"),
                Serie = i18n.Word("Custom cabinet"),
                Name = $"Cs_{pitch_v.ToString("0.000")}_{width}_{height}",
                PitchV = pitch_v,
                PitchH = pitch_h,
                Width = width,
                Height = height
            };
        }

        #endregion Methods 
    }
}
