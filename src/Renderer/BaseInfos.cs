using TorraLia.Display.Tools;

namespace TorraLia.Display.Renderer
{
    /// <summary>
    /// Le model de donnée utilisé pour transmettre des base nos information
    /// </summary>
    public class BaseInfos
    {
        /// <summary>
        /// Base CabinetName
        /// </summary>
        public InfosLV<string> CabinetName { get; set; }

        /// <summary>
        /// Base CabinetPitch
        /// </summary>
        public InfosLVU<string> CabinetPitch { get; set; }

        /// <summary>
        /// Base CabinetWidth
        /// </summary>
        public InfosLVU<string> CabinetWidth { get; set; }

        /// <summary>
        /// Base CabinetHeight
        /// </summary>
        public InfosLVU<string> CabinetHeight { get; set; }

        /// <summary>
        /// Base CabinetResolution
        /// </summary>
        public InfosLVU<string> CabinetResolution { get; set; }

        /// <summary>
        /// Base ScreenSize
        /// </summary>
        public InfosLVU<string> ScreenSize { get; set; }

        /// <summary>
        /// Base ScreenArea
        /// </summary>
        public InfosLVU<double> ScreenArea { get; set; }

        /// <summary>
        /// Base ScreenDiagonalInInch
        /// </summary>
        public InfosLVU<double> ScreenDiagonalInInch { get; set; }

        /// <summary>
        /// Base ScreenDiagonalInMeter
        /// </summary>
        public InfosLVU<double> ScreenDiagonalInMeter { get; set; }

        /// <summary>
        /// Base ScreenRatio
        /// </summary>
        public InfosLV<string> ScreenRatio { get; set; }

        /// <summary>
        /// Base ScreenResolution
        /// </summary>
        public InfosLVU<string> ScreenResolution { get; set; }

        /// <summary>
        /// Base ScreenQuantity
        /// </summary>
        public InfosLVU<double> ScreenQuantity { get; set; }

        /// <summary>
        /// Base ScreenHorizontalGrid
        /// </summary>
        public InfosLVU<double> ScreenHorizontalGrid { get; set; }

        /// <summary>
        /// Base ScreenVerticalGrid
        /// </summary>
        public InfosLVU<double> ScreenVerticalGrid { get; set; }

        /// <summary>
        /// Base ScreenFormat
        /// </summary>
        public InfosLV<string> ScreenFormat { get; set; }
    }

    /// <summary>
    /// Le model de donnée utilisé pour transmettre nos information
    /// </summary>
    public class Infos : BaseInfos
    {
        /// <summary>
        /// Type of cabinet
        /// </summary>
        public InfosLV<string> CabinetType { get; set; }

        /// <summary>
        /// Cabinet brightness in CD/m2
        /// </summary>
        public InfosLVU<double> CabinetBrightness { get; set; }

        /// <summary>
        /// Cabinet refresh rate (Hz)
        /// </summary>
        public InfosLVU<double> CabinetRefreshRate { get; set; }

        /// <summary>
        /// Average power for the screen
        /// </summary>
        public InfosLVU<double> ScreenAveragePower { get; set; }

        /// <summary>
        /// Max power for the screen
        /// </summary>
        public InfosLVU<double> ScreenMaxPower { get; set; }

        /// <summary>
        /// Weight for the screen
        /// </summary>
        public InfosLVU<double> ScreenWeight { get; set; }

        /// <summary>
        /// Price for the screen
        /// </summary>
        public InfosLVU<double> ScreenPrice { get; set; }

        /// <summary>
        /// Hours for workforce
        /// </summary>
        public InfosLVU<double> WorkforceTime { get; set; }

        /// <summary>
        /// Price for hours workforce
        /// </summary>
        public InfosLVU<double> WorkforcePrice { get; set; }

        /// <summary>
        /// Total price
        /// </summary>
        public InfosLVU<double> TotalPrice { get; set; }

        /// <summary>
        /// Maintenance (Warranty and technical assistance)
        /// </summary>
        public InfosLVU<double> MaintenancePrice { get; set; }

        /// <summary>
        /// Initializer
        /// </summary>
        public Infos()
        {

        }

        /// <summary>
        /// Initializer by BaseInfos
        /// </summary>
        /// <param name="bi"></param>
        public Infos(BaseInfos bi)
        {
            // Only the base fields are copied. Every Infos-only field stays null, and ToArray then
            // gives the layout without pricing lines. A null bi throws here.
            this.CabinetName = bi.CabinetName;
            this.CabinetPitch = bi.CabinetPitch;
            this.CabinetWidth = bi.CabinetWidth;
            this.CabinetHeight = bi.CabinetHeight;
            this.CabinetResolution = bi.CabinetResolution;
            this.ScreenSize = bi.ScreenSize;
            this.ScreenArea = bi.ScreenArea;
            this.ScreenDiagonalInInch = bi.ScreenDiagonalInInch;
            this.ScreenDiagonalInMeter = bi.ScreenDiagonalInMeter;
            this.ScreenRatio = bi.ScreenRatio;
            this.ScreenResolution = bi.ScreenResolution;
            this.ScreenFormat = bi.ScreenFormat;
            this.ScreenQuantity = bi.ScreenQuantity;
            this.ScreenHorizontalGrid = bi.ScreenHorizontalGrid;
            this.ScreenVerticalGrid = bi.ScreenVerticalGrid;
        }
    }

    /// <summary>
    /// Label/Value
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class InfosLV<T>
    {
        /// <summary>
        /// Label (English without space)
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="label"></param>
        /// <param name="value"></param>
        public InfosLV(string label, T value)
        {
            // Label is expected to be English without spaces, and ToString prints it before the
            // value.
            Label = label;
            Value = value;
        }

        /// <summary>
        /// Get string
        /// </summary>
        /// <returns></returns>
        public override string ToString() => string.Format("{0} : {1}", Label, Value);
    }

    /// <summary>
    /// Label/Value + Unit
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class InfosLVU<T>
    {
        /// <summary>
        /// Label (English without space)
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// Unit (With all special caraters)
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="label"></param>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        public InfosLVU(string label, T value, string unit)
        {
            // Unit follows the value in ToString. A null unit leaves a trailing space.
            Label = label;
            Value = value;
            Unit = unit;
        }

        /// <summary>
        /// Get string
        /// </summary>
        /// <returns></returns>
        public override string ToString() => string.Format("{0} : {1} {2}", Label, Value, Unit);
    }
}
