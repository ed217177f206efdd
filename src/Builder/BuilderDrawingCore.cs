using System;
using TorraLia.Display.Dto;
using System.DrawingCore;
using System.DrawingCore.Drawing2D;
using TorraLia.Display.Tools;
using TorraLia.Display.Media;
using TorraLia.Display.Renderer;
using TorraLia.Display.Language;
using System.IO;
using System.Globalization;

namespace TorraLia.Display.Builder
{
    public class BuilderDrawingCore:Builder, IBuilderSpecialized
    {
        public BuilderDrawingCore():base() { }

        /// <summary>
        /// Request sizes are in millimetres. Returns all nulls when a size is zero, no cabinet is
        /// set, or one cabinet is larger than the requested area.
        /// </summary>
        public (byte[] Picture, BaseInfos Infos, CabinetLink cabinetlink, SizeLink sizelink) BuildIt(int request_width, int request_height)
        {
            #region Checking
            if ((request_width == 0 || request_height == 0) || base_cabinet == null || (base_cabinet.Width > request_width || base_cabinet.Height > request_height))
                return (null, null, null, null);
            #endregion

            #region Base Variables
            double origin_y = 0;
            double origin_x = 0;

            CultureInfo frCulture = new CultureInfo("fr-FR");
            // Whole cabinets only; for example 3000 / 500 gives 6 across, and any leftover width
            // is dropped.
            int calcrg_h = NumericTools.i32(Math.Floor(NumericTools.f32(request_width) / base_cabinet.Width));
            int calcrg_v = NumericTools.i32(Math.Floor(NumericTools.f32(request_height) / base_cabinet.Height));
            int calcrg_total = calcrg_h * calcrg_v;

            // Pixels per cabinet: 500 mm at 2.5 mm pitch gives 200 pixels.
            double calcrc_totalResH = Math.Floor(base_cabinet.Width / base_cabinet.PitchH);
            double calcrc_totalResV = Math.Floor(base_cabinet.Height / base_cabinet.PitchV);
            // Total pixel columns across the wall: for example 6 cabinets x 200 gives 1200.
            double calcrc_ratioResDecimal = calcrc_totalResH * calcrg_h;
            double calcrc_ratioResVertical = calcrc_totalResV * calcrg_v;
            // Rounded to two decimals before the fraction is built, so 1920/1080 becomes 1.78 and
            // the fraction comes from that rounded value.
            double calcrc_ratio = Math.Round(((calcrc_ratioResDecimal / calcrc_ratioResVertical)), 2);
            string calcrc_ratioResFraction = (new Fraction(calcrc_ratio)).ToString();

            // Physical wall size in millimetres, kept separate from the pixel counts above.
            int calcrt_totalResH = calcrg_h * base_cabinet.Width;
            int calcrt_totalResV = calcrg_v * base_cabinet.Height;
            // Area in square millimetres, despite the name; dividing by 1,000,000 gives square
            // metres.
            int calcrt_totalPix = calcrt_totalResH * calcrt_totalResV;

            double calcrt_diagmm = MathTools.Pythagoras_Hypotenuse(calcrt_totalResV, calcrt_totalResH);
            double calcrt_diagin = MathTools.MillimeterToInch(calcrt_diagmm);
            #endregion

            #region Image Building Variables
            // Scale fitted to the canvas width: the width of one cabinet in canvas pixels, with
            // the height following the cabinet's aspect.
            int bg_hv = NumericTools.i32(Math.Floor(NumericTools.f32(canvas_width) / calcrg_h));
            int bg_hh = NumericTools.i32((bg_hv / NumericTools.f32(base_cabinet.Width) * base_cabinet.Height));

            int bg_hTotalPixH = bg_hv * calcrg_h;
            int bg_hTotalPixW = bg_hh * calcrg_v;

            // Same fit worked from the canvas height.
            int bg_vh = NumericTools.i32(Math.Floor(NumericTools.f32(canvas_height) / calcrg_v));
            int bg_vv = NumericTools.i32(bg_vh / NumericTools.f32(base_cabinet.Height) * base_cabinet.Width);
           
            int bg_vTotalPixH = bg_vv * calcrg_h;
            int bg_vTotalPixW = bg_vh * calcrg_v;

            bool bg_okH = true;
            bool bg_okV = true;

            if (bg_hTotalPixW > canvas_height || bg_hTotalPixH > canvas_width) bg_okH = false;
            if (bg_vTotalPixW > canvas_height || bg_vTotalPixH > canvas_width) bg_okV = false;

            double bg_h = 0;
            double bg_a = 0;

            // When both fits lie inside the canvas, the one covering more area is kept.
            if (bg_okH && bg_okV)
            {
                if((bg_hTotalPixW * bg_hTotalPixH) > (bg_vTotalPixW * bg_vTotalPixH))
                {
                    bg_okV = false;
                }
                else
                {
                    bg_okH = false;
                }
            }

            if (bg_okH)
            {
                bg_h = bg_hh;
                bg_a = bg_hv;
            }

            if (bg_okV)
            {
                bg_h = bg_vh;
                bg_a = bg_vv;
            }


            // Drawn extent of the wall, used below to blank everything outside it.
            double bg_swidth = bg_h * calcrg_v;
            double bg_sheight = bg_a * calcrg_h;

            //LinkInfos
            CabinetLink link = new CabinetLink(base_cabinet, calcrt_totalResH, calcrt_totalResV);
            SizeLink size = new SizeLink(base_cabinet.Width, base_cabinet.Height, calcrt_totalResH, calcrt_totalResV);
            BaseInfos infos = new BaseInfos()
            {
                CabinetName = new InfosLV<string>(i18n.Word("Cabinet"), string.Format("{0}", base_cabinet.Name)),
                CabinetPitch = (base_cabinet.PitchV == base_cabinet.PitchH ? new InfosLVU<string>(i18n.Word("Pitch"), base_cabinet.PitchV.ToString(), "mm")
                                                                  : new InfosLVU<string>(i18n.Word("Pitch"), string.Format("{0}x{1}", base_cabinet.PitchV, base_cabinet.PitchH), "mm"))
                ,
                CabinetWidth = new InfosLVU<string>(i18n.Word("Cabinet width"), base_cabinet.Width.ToString(), "mm"),
                CabinetHeight = new InfosLVU<string>(i18n.Word("Cabinet height"), base_cabinet.Height.ToString(), "mm"),
                CabinetResolution = new InfosLVU<string>(i18n.Word("Cabinet resolution"), string.Format("{0} x {1}", base_cabinet.HorizontalResolution, base_cabinet.VerticalResolution), "p"),
                ScreenSize = new InfosLVU<string>(i18n.Word("Dimensions"), string.Format("{0} ({1}) x {2} ({3})", Math.Round(calcrt_totalResH / 1000f, 2), i18n.Word("Width", LanguageType.First), Math.Round(calcrt_totalResV / 1000f, 2), i18n.Word("Height", LanguageType.First)), "m"),
                ScreenArea = new InfosLVU<double>(i18n.Word("Area"), Math.Round(calcrt_totalPix / 1000000f, 2), "m²"),
                ScreenDiagonalInInch = new InfosLVU<double>(i18n.Word("Diagonal"), calcrt_diagin, "\""),
                ScreenDiagonalInMeter = new InfosLVU<double>(i18n.Word("Diagonal"), Math.Round(calcrt_diagmm / 1000, 2), "m"),
                ScreenRatio = new InfosLV<string>(i18n.Word("Ratio"), string.Format("{0} ({1})", calcrc_ratioResFraction, calcrc_ratio)),
                ScreenResolution = new InfosLVU<string>(i18n.Word("Resolution"), string.Format("{0} x {1}", calcrc_ratioResDecimal, calcrc_ratioResVertical), "p"),
                ScreenFormat = new InfosLV<string>(i18n.Word("Format"), ResolutionTools.GetResolution(calcrc_ratioResDecimal, calcrc_ratioResVertical)?.Description),
                ScreenQuantity = new InfosLVU<double>(i18n.Word("Quantity"), calcrg_total, i18n.Word("cabinets")),
                ScreenHorizontalGrid = new InfosLVU<double>(i18n.Word("Horizontal quantity"), calcrg_h, i18n.Word("cabinets")),
                ScreenVerticalGrid= new InfosLVU<double>(i18n.Word("Vertical quantity"), calcrg_v, i18n.Word("cabinets")),
            };

            if(base_cabinet is Cabinet cab)
            {
                double cab_weight = (cab.Weight * calcrg_total);
                // Power values are per square metre: 300 W/m² over 6 m² gives 1800 W.
                int cab_present_wattage = NumericTools.i32(Math.Floor(NumericTools.f64(cab.AveragePowerConsumption) * calcrt_totalPix / 1000000f));
                int cab_max_wattage = NumericTools.i32(Math.Floor(NumericTools.f64(cab.MaxPowerConsumption) * calcrt_totalPix / 1000000f));
                double cab_squared_price = (cab.CabinetPrice * calcrt_totalPix / 1000000);

                double cab_mount_hours = 0;
                double cab_mount_price = 0;

                double cab_mount_total = (cab_mount_price * cab_mount_hours);
                double cab_total_price = cab_squared_price + cab_mount_total;
                // The screen price spread over 144 months.
                double cab_maintenance_price = cab_squared_price / 144;

                infos = new Infos(infos)
                {
                    CabinetType = new InfosLV<string>(i18n.Word("Type"), i18n.Word(cab.Format)),
                    CabinetBrightness = new InfosLVU<double>(i18n.Word("Brightness"), cab.Brightness, "cd/m²"),
                    CabinetRefreshRate = new InfosLVU<double>(i18n.Word("Refresh rate"), cab.RefreshRate, "Hz"),
                    ScreenAveragePower = new InfosLVU<double>(i18n.Word("Average consumption"), cab_present_wattage, "W"),
                    ScreenMaxPower = new InfosLVU<double>(i18n.Word("Max consumption"), cab_max_wattage, "W"),
                    ScreenWeight =  new InfosLVU<double>(i18n.Word("Weight"), cab_weight, "Kg"),
                    ScreenPrice = new InfosLVU<double>(i18n.Word("Screen price"), cab_squared_price, "€"),
                    WorkforceTime = new InfosLVU<double>(i18n.Word("Workforce time"), cab_mount_hours, i18n.Word("hours")),
                    WorkforcePrice = new InfosLVU<double>(i18n.Word("Workforce price"), cab_mount_price, "€"),
                    TotalPrice = new InfosLVU<double>(i18n.Word("Total price"), cab_total_price, "€"),
                    MaintenancePrice = new InfosLVU<double>(i18n.Word("Maintenance price"), cab_maintenance_price, string.Format("€/{0}", i18n.Word("month"))),
                };
            }
            #endregion

            #region File Building
            using Bitmap bitmap = new Bitmap(canvas_width, canvas_height, System.DrawingCore.Imaging.PixelFormat.Format32bppArgb);
            using Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(ColorTools.ToDCColor(backColor));

            // Définit la qualité de composition lors du dessin de l'image.
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            // Définit le mode de lissage spécifié pour l'objet Graphics spécifié.
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            int bord_pad = 1;
            // Leaves a 1-pixel gap between cabinet rectangles for the outline.
            int bg_sepWidth = NumericTools.i32(bg_a - bord_pad);
            int bg_sepHeight = NumericTools.i32(bg_h - bord_pad);

            // background
            if (gridEnabled)
            {
                using Image grid = MediaDrawingCoreMgr.GetGrid();
                // Scales the grid by the ratio of canvas pixels to wall pixels, so it is sized
                // against the wall's resolution.
                graphics.DrawImage(grid, new Rectangle(0, 0, NumericTools.i32(grid.Width / NumericTools.f32(calcrc_ratioResDecimal) * canvas_width),
                                                NumericTools.i32(grid.Height / NumericTools.f32(calcrc_ratioResVertical) * canvas_height)));
            }

            if(image != null)
            {
                using MemoryStream ms = new MemoryStream(image);
                using Image img = Image.FromStream(ms);

                graphics.DrawImage(img, new Rectangle(0, 0, NumericTools.i32(img.Width / NumericTools.f32(calcrc_ratioResDecimal) * canvas_width),
                                                NumericTools.i32(img.Height / NumericTools.f32(calcrc_ratioResVertical) * canvas_height)));
            }

            //draw rect
            using SolidBrush lineBrush = new SolidBrush(ColorTools.ToDCColor(linesColor));
            using Pen linePen = new Pen(lineBrush, 1);
            for (int b_iterator = 0; b_iterator < calcrg_v; b_iterator++)
            {
                int bg_hy = NumericTools.i32((origin_y + (b_iterator * (bg_sepHeight + bord_pad))));
                double ratio = Math.Round(Convert.ToDouble(b_iterator) / calcrg_v, 2);
                MColor c = ColorTools.Interpolate(gradient_start, gradient_end, ratio);
                using SolidBrush fillBrush = new SolidBrush(ColorTools.ToDCColor(c));
                for (int a_iterator = 0; a_iterator < calcrg_h; a_iterator++)
                {
                    int bg_hx = NumericTools.i32((origin_x + (a_iterator * (bg_sepWidth + 1))));
                    graphics.DrawRectangle(linePen, new Rectangle(bg_hx, bg_hy, NumericTools.i32(bg_sepWidth), NumericTools.i32(bg_sepHeight)));
                    // The gradient fill shows only when there is neither a grid nor an image
                    // behind the cabinets, so either one stays visible.
                    if(!gridEnabled && image==null)
                        graphics.FillRectangle(fillBrush, new Rectangle(bg_hx, bg_hy, NumericTools.i32(bg_sepWidth), NumericTools.i32(bg_sepHeight)));
                }
            }
            // Blanks the area to the right of and below the wall, hiding overdraw from the
            // background image or grid.
            using SolidBrush backBrush = new SolidBrush(ColorTools.ToDCColor(backColor));
            graphics.FillRectangle(backBrush, new Rectangle(NumericTools.i32(bg_sheight), 0, canvas_width, canvas_height));
            graphics.FillRectangle(backBrush, new Rectangle(0, NumericTools.i32(bg_swidth), canvas_width, canvas_height));

            // The figure is 1800 mm tall and 700 mm wide, scaled by the same mm-to-pixel ratio as
            // the wall.
            int man_height = Convert.ToInt32(bg_swidth * 1800 / calcrt_totalResV);
            int man_width = Convert.ToInt32(bg_sheight * 700 / calcrt_totalResH);

            // Stands the figure on the wall's bottom edge, 2 pixels in from the left.
            int man_y = Convert.ToInt32((bg_swidth - man_height - 2));
            int man_x = 2;

            using Image man_img = MediaDrawingCoreMgr.GetMan();
            graphics.DrawImage(man_img, new Rectangle(man_x, man_y, man_width, man_height));

            // Save.
            using(MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, System.DrawingCore.Imaging.ImageFormat.Png);
                return (ms.ToArray(), infos, link, size);
            }
            #endregion
        }
    }
}
