/*
 * Fits as many whole cabinets as possible into a requested area in millimetres, derives the
 * screen's resolution, size, area, diagonal and ratio as translated info entries, and draws a PNG
 * preview of the grid. BuildIt reads the cabinet, canvas size, colors, image and grid flag from
 * members inherited from Builder, so those must be set first. The preview shows either
 * gradient-filled cells or an image or grid bitmap under outlined cells; the canvas beyond the
 * grid is then blanked and a human figure is drawn for scale. A Cabinet also adds weight, power
 * and price entries.
 */
using TorraLia.Display.Dto;
using TorraLia.Display.Language;
using TorraLia.Display.Media;
using TorraLia.Display.Renderer;
using TorraLia.Display.Tools;
using TorraLia.Log;
using SkiaSharp;
using System;
using System.IO;

namespace TorraLia.Display.Builder
{
    public class BuilderSkiaSharp : Builder, IBuilderSpecialized
    {
        /// <summary>
        /// Returns the PNG bytes, the info set and two link objects; request_width and
        /// request_height share the millimetre units of the cabinet's Width and Height.
        /// </summary>
        public (Byte[] Picture, BaseInfos Infos, CabinetLink cabinetlink, SizeLink sizelink) BuildIt(Int32 request_width, Int32 request_height)
        {
            // Each failed precondition returns four nulls, so callers must check the tuple before
            // use.
            if (request_width == 0 || request_height == 0)
            {
                return (null, null, null, null);
            }
            else if (base_cabinet == null)
            {
                return (null, null, null, null);
            }
            else if (base_cabinet.Width > request_width || base_cabinet.Height > request_height)
            {
                // A cabinet larger than the request in either direction would yield zero columns
                // or rows.
                return (null, null, null, null);
            }
            else
            {
                var origin_x = 0d;
                var origin_y = 0d;

                // Only whole cabinets count: a 3000 x 2000 request with 500 x 500 cabinets gives 6
                // columns, 4 rows and 24 cabinets, and so does 3200 x 2100.
                var max_cabinets_width = NumericTools.i32(Math.Floor(NumericTools.f32(request_width) / base_cabinet.Width));
                var max_cabinets_height = NumericTools.i32(Math.Floor(NumericTools.f32(request_height) / base_cabinet.Height));

                var quantity = max_cabinets_width * max_cabinets_height;
                // Pixels per cabinet are its size over its pitch, floored: 500 mm at a 2.5 mm
                // pitch gives 200, so the example screen is 1200 x 800 pixels.
                var pixels_h = Math.Floor(base_cabinet.Width / base_cabinet.PitchH);
                var pixels_v = Math.Floor(base_cabinet.Height / base_cabinet.PitchV);
                var pixels_width = pixels_h * max_cabinets_width;
                var pixels_height = pixels_v * max_cabinets_height;

                // The ratio is rounded to two decimals before Fraction formats it; 1200 / 800
                // gives 1.5.
                var pixels_ratio = Math.Round(pixels_width / pixels_height, 2);
                var pixels_ratio_fraction = new Fraction(pixels_ratio).ToString();

                var screen_width_mm = max_cabinets_width * base_cabinet.Width;
                var screen_height_mm = max_cabinets_height * base_cabinet.Height;

                var screen_area_mm = screen_width_mm * screen_height_mm;

                // 3000 x 2000 mm gives a diagonal of about 3606 mm, reported in inches here and in
                // metres in the info set.
                var screen_mm_diagonal = MathTools.Pythagoras_Hypotenuse(screen_height_mm, screen_width_mm);
                var screen_inch_diagonal = MathTools.MillimeterToInch(screen_mm_diagonal);

                // Two cell sizes are tried: option 1 divides the canvas width by the columns and
                // derives the height from the cabinet's aspect, and option 2 divides the canvas
                // height by the rows and derives the width. On an 800 x 600 canvas with the
                // example grid, option 1 gives 133 px cells and a 798 x 532 grid, while option 2
                // gives 150 px cells and a 900 x 600 grid.
                var canvas_cabinet_width_px_1 = NumericTools.i32(Math.Floor(NumericTools.f32(canvas_width) / max_cabinets_width));
                var canvas_cabinet_height_px_2 = NumericTools.i32(Math.Floor(NumericTools.f32(canvas_height) / max_cabinets_height));

                var canvas_cabinet_height_px_1 = NumericTools.i32(canvas_cabinet_width_px_1 / NumericTools.f32(base_cabinet.Width) * base_cabinet.Height);

                var canvas_cabinets_width_px_1 = canvas_cabinet_width_px_1 * max_cabinets_width;
                var canvas_cabinets_height_px_1 = canvas_cabinet_height_px_1 * max_cabinets_height;

                var canvas_cabinet_width_px_2 = NumericTools.i32(canvas_cabinet_height_px_2 / NumericTools.f32(base_cabinet.Height) * base_cabinet.Width);

                var canvas_cabinets_width_px_2 = canvas_cabinet_width_px_2 * max_cabinets_width;
                var canvas_cabinets_height_px_2 = canvas_cabinet_height_px_2 * max_cabinets_height;

                Boolean fit_width = true;
                Boolean fit_height = true;

                // An option whose grid overflows the canvas in either dimension is dropped; here
                // option 2's 900 px exceeds 800.
                if (canvas_cabinets_height_px_1 > canvas_height || canvas_cabinets_width_px_1 > canvas_width)
                    fit_width = false;

                if (canvas_cabinets_height_px_2 > canvas_height || canvas_cabinets_width_px_2 > canvas_width)
                    fit_height = false;

                Double cabinet_px_height = 0;
                Double cabinet_px_width = 0;

                // If both fit, the one covering more canvas pixels wins, with option 2 kept on a
                // tie; if neither fits, the cell size stays zero.
                if (fit_width && fit_height)
                {
                    if (canvas_cabinets_height_px_1 * canvas_cabinets_width_px_1 > canvas_cabinets_height_px_2 * canvas_cabinets_width_px_2)
                        fit_height = false;
                    else
                        fit_width = false;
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

                // Grid size in canvas pixels, used to blank the margins and to scale the human
                // figure.
                var cabinets_height_px = cabinet_px_height * max_cabinets_height;
                var cabinets_width_px = cabinet_px_width * max_cabinets_width;

                var link = new CabinetLink(base_cabinet, screen_width_mm, screen_height_mm);
                var sizelink = new SizeLink(base_cabinet.Width, base_cabinet.Height, screen_width_mm, screen_height_mm);


                // Pitch shows one number when both pitches match and VxH otherwise. Sizes become
                // metres by dividing by 1000 and the area becomes square metres by dividing by
                // 1,000,000, both rounded to two decimals: 3 x 2 m and 6 m² in the example.
                // ScreenFormat is null when GetResolution returns null.
                var infos = new BaseInfos()
                {
                    CabinetName = new InfosLV<String>(i18n.Word("Cabinet"), String.Format("{0}", base_cabinet.Name)),
                    CabinetPitch = ((base_cabinet.PitchV == base_cabinet.PitchH)
                                    ? new InfosLVU<String>(i18n.Word("Pitch"), base_cabinet.PitchV.ToString(), "mm")
                                    : new InfosLVU<String>(i18n.Word("Pitch"), String.Format("{0}x{1}", base_cabinet.PitchV, base_cabinet.PitchH), "mm")),
                    CabinetWidth = new InfosLVU<String>(i18n.Word("Cabinet width"), base_cabinet.Width.ToString(), "mm"),
                    CabinetHeight = new InfosLVU<String>(i18n.Word("Cabinet height"), base_cabinet.Height.ToString(), "mm"),
                    CabinetResolution = new InfosLVU<String>(i18n.Word("Cabinet resolution"), String.Format("{0} x {1}", base_cabinet.HorizontalResolution, base_cabinet.VerticalResolution), "p"),
                    ScreenSize = new InfosLVU<String>(i18n.Word("Dimensions"), String.Format("{0} ({2}) x {1} ({3})", Math.Round(NumericTools.f32(screen_width_mm) / 1000, 2), Math.Round(NumericTools.f32(screen_height_mm) / 1000, 2), i18n.Word("Width", LanguageType.First), i18n.Word("Height", LanguageType.First)), "m"),
                    ScreenArea = new InfosLVU<Double>(i18n.Word("Area"), Math.Round(NumericTools.f32(screen_area_mm) / 1000000, 2), "m²"),
                    ScreenDiagonalInInch = new InfosLVU<Double>(i18n.Word("Diagonal"), screen_inch_diagonal, "\""),
                    ScreenDiagonalInMeter = new InfosLVU<Double>(i18n.Word("Diagonal"), Math.Round(screen_mm_diagonal / 1000, 2), "m"),
                    ScreenRatio = new InfosLV<String>(i18n.Word("Ratio"), String.Format("{0} ({1})", pixels_ratio_fraction, pixels_ratio)),
                    ScreenResolution = new InfosLVU<String>(i18n.Word("Resolution"), String.Format("{0} x {1}", pixels_width, pixels_height), "p"),
                    ScreenFormat = new InfosLV<String>(i18n.Word("Format"), ResolutionTools.GetResolution(pixels_width, pixels_height)?.Description),
                    ScreenQuantity = new InfosLVU<Double>(i18n.Word("Quantity"), quantity, i18n.Word("cabinets")),
                    ScreenHorizontalGrid = new InfosLVU<Double>(i18n.Word("Horizontal quantity"), max_cabinets_width, i18n.Word("cabinets")),
                    ScreenVerticalGrid = new InfosLVU<Double>(i18n.Word("Vertical quantity"), max_cabinets_height, i18n.Word("cabinets"))
                };



                // Only a Cabinet carries weight, brightness, power and price, so only then is the
                // info set replaced by an Infos copied from it plus these entries. Weight scales
                // with the cabinet count; power and price scale with the area in square metres, so
                // 400 W over 6 m² gives 2400 W, floored.
                if (base_cabinet is Cabinet cabinet)
                {
                    var screen_weight = cabinet.Weight * quantity;
                    var screen_average_power = NumericTools.i32(Math.Floor(NumericTools.f64(cabinet.AveragePowerConsumption) * screen_area_mm / 1000000));
                    var screen_max_power = NumericTools.i32(Math.Floor(NumericTools.f64(cabinet.MaxPowerConsumption) * screen_area_mm / 1000000));
                    var screen_cost = cabinet.CabinetPrice * screen_area_mm / 1000000;
                    // With workforce time and price fixed at zero, the total price equals the
                    // screen price.
                    var workforce_time = 0.0;
                    var workforce_price = 0.0;
                    var workforce_cost = workforce_price * workforce_time;
                    var screen_total_cost = screen_cost + workforce_cost;
                    // Maintenance spreads the screen cost over 144 months.
                    var screen_cost_per_month = screen_cost / 144; /* par mois */

                    infos = new Infos(infos)
                    {
                        CabinetType = new InfosLV<String>(i18n.Word("Type"), i18n.Word(cabinet.Format)),
                        CabinetBrightness = new InfosLVU<Double>(i18n.Word("Brightness"), cabinet.Brightness, "cd/m²"),
                        CabinetRefreshRate = new InfosLVU<Double>(i18n.Word("Refresh rate"), cabinet.RefreshRate, "Hz"),
                        ScreenAveragePower = new InfosLVU<Double>(i18n.Word("Average consumption"), screen_average_power, "W"),
                        ScreenMaxPower = new InfosLVU<Double>(i18n.Word("Max consumption"), screen_max_power, "W"),
                        ScreenWeight = new InfosLVU<Double>(i18n.Word("Weight"), screen_weight, "Kg"),
                        ScreenPrice = new InfosLVU<Double>(i18n.Word("Screen price"), screen_cost, "€"),
                        WorkforceTime = new InfosLVU<Double>(i18n.Word("Workforce time"), workforce_time, i18n.Word("hours")),
                        WorkforcePrice = new InfosLVU<Double>(i18n.Word("Workforce price"), workforce_price, "€"),
                        TotalPrice = new InfosLVU<Double>(i18n.Word("Total price"), screen_total_cost, "€"),
                        MaintenancePrice = new InfosLVU<Double>(i18n.Word("Maintenance price"), screen_cost_per_month, String.Format("€/{0}", i18n.Word("month"))),
                    };



                }




                using SKBitmap bitmap = new SKBitmap(canvas_width, canvas_height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);

                using SKSurface surface = SKSurface.Create(bitmap.Info);

                // SKSurface.Create allocates its own pixels from the bitmap's info; drawing goes
                // to the surface, whose snapshot is encoded at the end.
                SKCanvas canvas = surface.Canvas;
                canvas.Clear(ColorTools.ToSKColor(backColor));
                // Cells are drawn gap pixels smaller than their size but stepped by the full size,
                // leaving a 1 px seam between them.
                Int32 gap = 1;

                if ((image == null) && (gridEnabled == false))
                {

                    var rect_width = Convert.ToSingle(cabinet_px_width - gap);
                    var rect_height = Convert.ToSingle(cabinet_px_height - gap);

                    for (Int32 i = 0; i < max_cabinets_height; i++)
                    {
                        var y = Convert.ToSingle(origin_y + i * (rect_height + gap));
                        // Row i uses ratio i / rows rounded to two decimals: 4 rows give 0, 0.25,
                        // 0.5 and 0.75, so the last row stops short of 1.
                        var ratio = Math.Round(Convert.ToDouble(i) / max_cabinets_height, 2);
                        var color = ColorTools.Interpolate(ColorTools.ToSKColor(gradient_start), ColorTools.ToSKColor(gradient_end), ratio);

                        using SKPaint paint = new SKPaint()
                        {
                            Style = SKPaintStyle.Fill,
                            Color = color,
                            StrokeWidth = 1,
                            IsAntialias = true
                        };

                        for (Int32 j = 0; j < max_cabinets_width; j++)
                        {
                            // With 133 px cells each rectangle is 132 px wide and columns start at
                            // 0, 133, 266 and so on.
                            var x = Convert.ToSingle(origin_x + j * (rect_width + gap));
                            canvas.DrawRect(new SKRect(x, y, x + rect_width, y + rect_height), paint);
                        }
                    }
                }
                else
                {
                    // The grid flag wins over an image; either bitmap is drawn first and the cells
                    // are then outlined in the line color on top.
                    if (!gridEnabled)
                    {
                        if (image != null)
                        {
                            using MemoryStream ms = new MemoryStream(image);
                            using SKBitmap img = SKBitmap.Decode(ms);

                            // Scaling by image width over screen pixel width times canvas width
                            // maps one image pixel to one screen pixel: a 1200 px image on the
                            // 1200 px screen fills the 800 px canvas.
                            canvas.DrawBitmap(img, new SKRect(0, 0, img.Width / NumericTools.f32(pixels_width) * canvas_width, img.Height / NumericTools.f32(pixels_height) * canvas_height));
                        }
                    }
                    else
                    {
                        using SKBitmap grid = MediaSkiaSharpMgr.GetGrid();

                        canvas.DrawBitmap(grid, new SKRect(0, 0, grid.Width / NumericTools.f32(pixels_width) * canvas_width, grid.Height / NumericTools.f32(pixels_height) * canvas_height));
                    }

                    var rect_width = Convert.ToSingle(cabinet_px_width - gap);
                    var rect_height = Convert.ToSingle(cabinet_px_height - gap);

                    for (Int32 i = 0; i < max_cabinets_height; i++)
                    {
                        var y = Convert.ToSingle(origin_y + i * (rect_height + gap));

                        using SKPaint paint = new SKPaint()
                        {
                            Style = SKPaintStyle.Stroke,
                            Color = ColorTools.ToSKColor(linesColor),
                            StrokeWidth = 1,
                            IsAntialias = true
                        };

                        for (Int32 j = 0; j < max_cabinets_width; j++)
                        {
                            var x = Convert.ToSingle(origin_x + j * (rect_width + gap));

                            canvas.DrawRect(new SKRect(x, y, x + rect_width, y + rect_height), paint);

                            LogManager.Add("skiasharp.txt", String.Format("{0} {1}", j, i), String.Format("{0} {1} {2} {3}", x, y, rect_width, rect_height));
                        }
                    }
                }

                using SKPaint backpaint = new SKPaint()
                {
                    Style = SKPaintStyle.Fill,
                    Color = ColorTools.ToSKColor(backColor),
                    StrokeWidth = 1,
                    IsAntialias = true
                };

                // Repainting the strips to the right of and below the grid crops any bitmap that
                // extends past it; for a 798 x 532 grid on 800 x 600 these strips are x 798–800
                // and y 532–600.
                canvas.DrawRect(new SKRect(NumericTools.f32(cabinets_width_px), 0, canvas_width, canvas_height), backpaint);
                canvas.DrawRect(new SKRect(0, NumericTools.f32(cabinets_height_px), canvas_width, canvas_height), backpaint);

                // The figure is sized as 1800 x 700 mm at the grid's pixels per millimetre: 532 px
                // for 2000 mm gives 479 px tall, and 798 px for 3000 mm gives 186 px wide. It is
                // drawn 2 px from the left with its feet 2 px above the grid's bottom.
                var man_height = Convert.ToInt32(cabinets_height_px * 1800 / screen_height_mm);
                var man_width = Convert.ToInt32(cabinets_width_px * 700 / screen_width_mm);
                var man_y = Convert.ToSingle(cabinets_height_px - man_height - 2);
                var man_x = 2;

                using SKBitmap man_img = MediaSkiaSharpMgr.GetMan();
                using SKBitmap man_resized = new SKBitmap(new SKImageInfo(man_width, man_height));

                // Lanczos3 resampling into a bitmap of exactly that size means the draw below does
                // no further scaling.
                SKBitmap.Resize(man_resized, man_img, SKBitmapResizeMethod.Lanczos3);
                canvas.DrawBitmap(man_resized, new SKRect(man_x, man_y, man_x + man_width, man_y + man_height));

                using SKImage snapshot = surface.Snapshot();
                // The snapshot is encoded as PNG and copied into the byte array returned as
                // Picture.
                using var data = snapshot.Encode(SKEncodedImageFormat.Png, 100);

                using (MemoryStream ms = new MemoryStream()) {
                    data.SaveTo(ms);
                    return (ms.ToArray(), infos, link, sizelink);
                }                

            }

        }
    }
}
