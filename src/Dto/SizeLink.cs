namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Class to create an link or get size
    /// </summary>
    public class SizeLink
    {
        /// <summary>
        /// Must stay equal to the CabinetLink prefix if both kinds of link are read by the same
        /// parser.
        /// </summary>
        private const string Prefix = "http://base.ledscreens.example/pribeno";

        #region Properties (4)

        /// <summary>
        /// Cabinet width
        /// </summary>
        public int CabinetWidth { get; set; }

        /// <summary>
        /// Cabinet height
        /// </summary>
        public int CabinetHeight { get; set; }

        /// <summary>
        /// Request width
        /// </summary>
        public int RequestWidth { get; set; }

        /// <summary>
        /// Request height
        /// </summary>
        public int RequestHeight { get; set; }

        #endregion Properties 

        #region Constructors (1)

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="cabinetWidth">Cabinet width</param>
        /// <param name="cabinetHeight">Cabinet height</param>
        /// <param name="requestWidth">Request width</param>
        /// <param name="requestHeight">Request height</param>
        public SizeLink(int cabinetWidth, int cabinetHeight, int requestWidth, int requestHeight)
        {
            // Values are stored as given; no range check is made.
            CabinetWidth = cabinetWidth;
            CabinetHeight = cabinetHeight;
            RequestWidth = requestWidth;
            RequestHeight = requestHeight;
        }

        #endregion Constructors 

        #region Methods (1)

        /// <summary>
        /// To string override
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Format prefix:s:cabinetWidth:cabinetHeight:requestWidth x requestHeight, e.g.
            // prefix:s:500:500:3000x2000.
            return $"{Prefix}:s:{CabinetWidth}:{CabinetHeight}:{RequestWidth}x{RequestHeight}";
        }

        #endregion Methods 
    }
}
