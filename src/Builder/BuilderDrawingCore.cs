/*
 * Turns the selected cabinet and a requested wall size in millimetres into a PNG preview and a set
 * of figures. BuildIt first fits as many whole cabinets as the request allows and derives pixel
 * counts, area, diagonal and ratio from them. It then picks a per-cabinet pixel size that keeps
 * the whole cabinet block inside the canvas. It draws the block over a background, an optional
 * grid or image, and a scaled figure. The inherited fields from Builder must be set before the
 * call, the cabinet above all.
 */
using System;
using TorraLia.Display.Dto;
using System.DrawingCore;
using System.DrawingCore.Drawing2D;
using TorraLia.Display.Tools;
using TorraLia.Display.Media;
using TorraLia.Display.Renderer;
using TorraLia.Display.Language;
using System.IO;

namespace TorraLia.Display.Builder
{
    public class BuilderDrawingCore:Builder, IBuilderSpecialized
    {
        public BuilderDrawingCore():base() { }

        public (byte[] Picture, BaseInfos Infos, CabinetLink cabinetlink, SizeLink sizelink) BuildIt(int request_width, int request_height)
        {
            #region Checking
            // Returns four nulls when a side of the request is 0, no cabinet is set, or one
            // cabinet is larger than the request. Past this check each cabinet count is at least
            // 1, so the divisions below never divide by zero. For example, a 500 mm cabinet with a
            // 400 mm request gives nulls.
            if ((request_width == 0 || request_height == 0) || base_cabinet == null || (base_cabinet.Width > request_width || base_cabinet.Height > request_height))
                return (null, null, null, null);
            #endregion

            #region Base Variables
            double origin_y = 0;
            double origin_x = 0;

            // Only whole cabinets count. For a 500 x 500 cabinet and a 3000 x 2000 request, the
            // floors give 6 across and 4 down, so quantity is 24.
            int max_cabinets_width = NumericTools.i32(Math.Floor(NumericTools.f32(request_width) / base_cabinet.Width));
            int max_cabinets_height = NumericTools.i32(Math.Floor(NumericTools.f32(request_height) / base_cabinet.Height));
            int quantity = max_cabinets_width * max_cabinets_height;

            // Pixels per cabinet are size divided by pitch, floored: 500 / 2.5 = 200. With a 6 x 4
            // grid the screen is 1200 x 800.
            double pixels_h = Math.Floor(base_cabinet.Width / base_cabinet.PitchH);
            double pixels_v = Math.Floor(base_cabinet.Height / base_cabinet.PitchV);
            double pixels_width = pixels_h * max_cabinets_width;
            double pixels_height = pixels_v * max_cabinets_height;
            // 1200 / 800 gives 1.5, rounded to two places, and Fraction turns it into the text
            // shown next to the decimal.
            double pixels_ratio = Math.Round(((pixels_width / pixels_height)), 2);
            string pixels_ratio_fraction = (new Fraction(pixels_ratio)).ToString();

            int screen_width_mm = max_cabinets_width * base_cabinet.Width;
            int screen_height_mm = max_cabinets_height * base_cabinet.Height;
            // Area in square millimetres; dividing by 1,000,000 gives square metres.
            int screen_area_mm = screen_width_mm * screen_height_mm;

            // A 3000 x 2000 mm screen has a diagonal of about 3605.6 mm, which is then converted
            // to inches.
            double screen_mm_diagonal = MathTools.Pythagoras_Hypotenuse(screen_height_mm, screen_width_mm);
            double screen_inch_diagonal = MathTools.MillimeterToInch(screen_mm_diagonal);
            #endregion

            #region Image Building Variables
            // The first candidate fills the canvas width and takes each cabinet's pixel height
            // from its aspect. On a 450 canvas with 6 x 4 cabinets of 500 x 500 this gives 75 x 75
            // per cabinet and a 450 x 300 block.
            int canvas_cabinet_width_px_1 = NumericTools.i32(Math.Floor(NumericTools.f32(canvas_width) / max_cabinets_width));
            int canvas_cabinet_height_px_1 = NumericTools.i32((canvas_cabinet_width_px_1 / NumericTools.f32(base_cabinet.Width) * base_cabinet.Height));

            int canvas_cabinets_width_px_1 = canvas_cabinet_width_px_1 * max_cabinets_width;
            int canvas_cabinets_height_px_1 = canvas_cabinet_height_px_1 * max_cabinets_height;

            // The second candidate fills the canvas height instead. The same case gives floor(450
            // / 4) = 112 per side and a 672 x 448 block.
            int canvas_cabinet_height_px_2 = NumericTools.i32(Math.Floor(NumericTools.f32(canvas_height) / max_cabinets_height));
            int canvas_cabinet_width_px_2 = NumericTools.i32(canvas_cabinet_height_px_2 / NumericTools.f32(base_cabinet.Height) * base_cabinet.Width);
           
            int canvas_cabinets_width_px_2 = canvas_cabinet_width_px_2 * max_cabinets_width;
            int canvas_cabinets_height_px_2 = canvas_cabinet_height_px_2 * max_cabinets_height;

            bool fit_width = true;
            bool fit_height = true;

            // A candidate is dropped when its block spills past either canvas edge. In the
            // example, 672 > 450 drops the height fit, so 75 x 75 is used.
            if (canvas_cabinets_height_px_1 > canvas_height || canvas_cabinets_width_px_1 > canvas_width) fit_width = false;
            if (canvas_cabinets_height_px_2 > canvas_height || canvas_cabinets_width_px_2 > canvas_width) fit_height = false;

            double cabinet_px_height = 0;
            double cabinet_px_width = 0;

            if (fit_width && fit_height)
            {
                // When both candidates fit, the one covering more canvas area wins. On a tie the
                // first candidate is cleared and the height fit is kept.
                if((canvas_cabinets_height_px_1 * canvas_cabinets_width_px_1) > (canvas_cabinets_height_px_2 * canvas_cabinets_width_px_2))
                {
                    fit_height = false;
                }
                else
                {
                    fit_width = false;
                }
            }

            if (fit_width)
            {
                cabinet_px_height = canvas_cabinet_height_px_1;
                cabinet_px_width = canvas_cabinet_width_px_1;
            }

            if (fit_height)
            {
                cabinet_px_height = canvas_cabinet_height_px_2;
                cabinet_px_width = canvas_cabinet_width_px_2;
            }


            // This is the pixel size of the whole cabinet block, 450 x 300 in the example, used
            // for the clipping fills and to scale the figure.
            double cabinets_height_px = cabinet_px_height * max_cabinets_height;
            double cabinets_width_px = cabinet_px_width * max_cabinets_width;

            //LinkInfos
            CabinetLink link = new CabinetLink(base_cabinet, screen_width_mm, screen_height_mm);
            SizeLink sizelink = new SizeLink(base_cabinet.Width, base_cabinet.Height, screen_width_mm, screen_height_mm);
            // Labels go through i18n.Word. The sizes are shown in metres with two decimals, for
            // example 3 x 2 m and an area of 6 m².
            BaseInfos infos = new BaseInfos()
            {
                CabinetName = new InfosLV<string>(i18n.Word("Cabinet"), string.Format("{0}", base_cabinet.Name)),
                CabinetPitch = (base_cabinet.PitchV == base_cabinet.PitchH ? new InfosLVU<string>(i18n.Word("Pitch"), base_cabinet.PitchV.ToString(), "mm")
                                                                  : new InfosLVU<string>(i18n.Word("Pitch"), string.Format("{0}x{1}", base_cabinet.PitchV, base_cabinet.PitchH), "mm"))
                ,
                CabinetWidth = new InfosLVU<string>(i18n.Word("Cabinet width"), base_cabinet.Width.ToString(), "mm"),
                CabinetHeight = new InfosLVU<string>(i18n.Word("Cabinet height"), base_cabinet.Height.ToString(), "mm"),
                CabinetResolution = new InfosLVU<string>(i18n.Word("Cabinet resolution"), string.Format("{0} x {1}", base_cabinet.HorizontalResolution, base_cabinet.VerticalResolution), "p"),
                ScreenSize = new InfosLVU<string>(i18n.Word("Dimensions"), string.Format("{0} ({1}) x {2} ({3})", Math.Round(screen_width_mm / 1000f, 2), i18n.Word("Width", LanguageType.First), Math.Round(screen_height_mm / 1000f, 2), i18n.Word("Height", LanguageType.First)), "m"),
                ScreenArea = new InfosLVU<double>(i18n.Word("Area"), Math.Round(screen_area_mm / 1000000f, 2), "m²"),
                ScreenDiagonalInInch = new InfosLVU<double>(i18n.Word("Diagonal"), screen_inch_diagonal, "\""),
                ScreenDiagonalInMeter = new InfosLVU<double>(i18n.Word("Diagonal"), Math.Round(screen_mm_diagonal / 1000, 2), "m"),
                ScreenRatio = new InfosLV<string>(i18n.Word("Ratio"), string.Format("{0} ({1})", pixels_ratio_fraction, pixels_ratio)),
                ScreenResolution = new InfosLVU<string>(i18n.Word("Resolution"), string.Format("{0} x {1}", pixels_width, pixels_height), "p"),
                ScreenFormat = new InfosLV<string>(i18n.Word("Format"), ResolutionTools.GetResolution(pixels_width, pixels_height)?.Description),
                ScreenQuantity = new InfosLVU<double>(i18n.Word("Quantity"), quantity, i18n.Word("cabinets")),
                ScreenHorizontalGrid = new InfosLVU<double>(i18n.Word("Horizontal quantity"), max_cabinets_width, i18n.Word("cabinets")),
                ScreenVerticalGrid= new InfosLVU<double>(i18n.Word("Vertical quantity"), max_cabinets_height, i18n.Word("cabinets")),
            };

            // Weight, power and price figures are added only when the cabinet is a full Cabinet,
            // since a BaseCabinet lacks those values.
            if(base_cabinet is Cabinet cab)
            {
                double cab_weight = (cab.Weight * quantity);
                // Power and price are treated as rates per square metre and multiplied by the area
                // in m². In the example each rate is multiplied by 6,000,000 / 1,000,000 = 6.
                // Weight is per cabinet, times the quantity.
                int cab_average_wattage = NumericTools.i32(Math.Floor(NumericTools.f64(cab.AveragePowerConsumption) * screen_area_mm / 1000000f));
                int cab_max_wattage = NumericTools.i32(Math.Floor(NumericTools.f64(cab.MaxPowerConsumption) * screen_area_mm / 1000000f));
                double cab_squared_price = (cab.CabinetPrice * screen_area_mm / 1000000);

                double cab_mount_hours = 0;
                double cab_mount_price = 0;

                double cab_mount_total = (cab_mount_price * cab_mount_hours);
                double cab_total_price = cab_squared_price + cab_mount_total;
                double cab_maintenance_price = cab_squared_price / 144;

                // The new Infos is built from the existing base infos and only adds the
                // cabinet-specific entries.
                infos = new Infos(infos)
                {
                    CabinetType = new InfosLV<string>(i18n.Word("Type"), i18n.Word(cab.Format)),
                    CabinetBrightness = new InfosLVU<double>(i18n.Word("Brightness"), cab.Brightness, "cd/m²"),
                    CabinetRefreshRate = new InfosLVU<double>(i18n.Word("Refresh rate"), cab.RefreshRate, "Hz"),
                    ScreenAveragePower = new InfosLVU<double>(i18n.Word("Average consumption"), cab_average_wattage, "W"),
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
            // Clearing with the back colour first means any part of the canvas left undrawn shows
            // that colour.
            graphics.Clear(ColorTools.ToDCColor(backColor));

            // Définit la qualité de composition lors du dessin de l'image.
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            // Définit le mode de lissage spécifié pour l'objet Graphics spécifié.
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            // Each rectangle is one pixel smaller than its slot. With 75 px slots the rectangles
            // are 74 px wide, neighbours start 75 px apart, and a one-pixel gap stays between
            // them.
            int gap = 1;
            int rect_width = NumericTools.i32(cabinet_px_width - gap);
            int rect_height = NumericTools.i32(cabinet_px_height - gap);

            // background
            if (gridEnabled)
            {
                using Image grid = MediaDrawingCoreMgr.GetGrid();
                // The grid is scaled as if the whole canvas width spanned the screen's pixel
                // width. One grid pixel maps to one screen pixel, so a 1200-wide grid on a
                // 1200-pixel screen fills 450 canvas pixels.
                graphics.DrawImage(grid, new Rectangle(0, 0, NumericTools.i32(grid.Width / NumericTools.f32(pixels_width) * canvas_width),
                                                NumericTools.i32(grid.Height / NumericTools.f32(pixels_height) * canvas_height)));
            }

            if(image != null)
            {
                using MemoryStream ms = new MemoryStream(image);
                using Image img = Image.FromStream(ms);

                // The supplied image uses the same scale as the grid. Anything beyond the cabinet
                // block is painted over afterwards.
                graphics.DrawImage(img, new Rectangle(0, 0, NumericTools.i32(img.Width / NumericTools.f32(pixels_width) * canvas_width),
                                                NumericTools.i32(img.Height / NumericTools.f32(pixels_height) * canvas_height)));
            }

            //draw rect
            using SolidBrush lineBrush = new SolidBrush(ColorTools.ToDCColor(linesColor));
            using Pen linePen = new Pen(lineBrush, 1);
            for (int i = 0; i < max_cabinets_height; i++)
            {
                int y = NumericTools.i32((origin_y + (i * (rect_height + gap))));
                // The gradient runs by row. Row i uses i divided by the row count, so with 4 rows
                // the ratios are 0, 0.25, 0.5 and 0.75.
                double ratio = Math.Round(Convert.ToDouble(i) / max_cabinets_height, 2);
                MColor c = ColorTools.Interpolate(gradient_start, gradient_end, ratio);
                using SolidBrush fillBrush = new SolidBrush(ColorTools.ToDCColor(c));
                for (int j = 0; j < max_cabinets_width; j++)
                {
                    int x = NumericTools.i32((origin_x + (j * (rect_width + gap))));
                    graphics.DrawRectangle(linePen, new Rectangle(x, y, rect_width, rect_height));
                    // Cells are filled only when neither grid nor image is shown; otherwise the
                    // outlines are drawn over them and they stay visible.
                    if(!gridEnabled && image==null)
                        graphics.FillRectangle(fillBrush, new Rectangle(x, y, rect_width, rect_height));
                }
            }
            using SolidBrush backBrush = new SolidBrush(ColorTools.ToDCColor(backColor));
            // These two fills cover everything to the right of and below the cabinet block with
            // the back colour. They hide grid or image pixels that fall outside the screen.
            graphics.FillRectangle(backBrush, new Rectangle(NumericTools.i32(cabinets_width_px), 0, canvas_width, canvas_height));
            graphics.FillRectangle(backBrush, new Rectangle(0, NumericTools.i32(cabinets_height_px), canvas_width, canvas_height));

            // 1800 mm and 700 mm of screen are turned into canvas pixels at the block's scale. In
            // the example this is 300 * 1800 / 2000 = 270 px high and 450 * 700 / 3000 = 105 px
            // wide.
            int man_height = Convert.ToInt32(cabinets_height_px * 1800 / screen_height_mm);
            int man_width = Convert.ToInt32(cabinets_width_px * 700 / screen_width_mm);

            // The figure sits 2 px from the left and its bottom is 2 px above the block's bottom
            // edge: 300 - 270 - 2 = 28.
            int man_y = Convert.ToInt32((cabinets_height_px - man_height - 2));
            int man_x = 2;

            using Image man_img = MediaDrawingCoreMgr.GetMan();
            graphics.DrawImage(man_img, new Rectangle(man_x, man_y, man_width, man_height));

            // Save.
            using(MemoryStream ms = new MemoryStream())
            {
                // The returned bytes are the PNG of the whole canvas, not only the cabinet block.
                bitmap.Save(ms, System.DrawingCore.Imaging.ImageFormat.Png);
                return (ms.ToArray(), infos, link, sizelink);
            }
            #endregion
        }
    }
}
