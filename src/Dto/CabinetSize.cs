namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Class to get width and height of cabinet
    /// </summary>
    public class CabinetSize
    {
        #region Properties (2) 

        /// <summary>
        /// Width of cabinet in mm
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Height of cabinet in mm
        /// </summary>
        public int Height { get; set; }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width">Width of cabinet</param>
        /// <param name="height">Height of cabinet</param>
        public CabinetSize(int width, int height)
        {
            // Values are stored as given; no range check is made.
            Width = width;
            Height = height;
        }

        #endregion Constructors 
    }
}
