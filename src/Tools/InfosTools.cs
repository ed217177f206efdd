/*
 * Renders a BaseInfos as text, either as one JSON string or as an array of display lines. ToArray
 * picks its layout from the runtime object. A plain BaseInfos gives the short technical list. An
 * Infos with no screen price adds cabinet type, brightness, power and weight, and an Infos with a
 * nonzero price also adds a pricing block. Each line is the ToString of an InfosLV or InfosLVU, so
 * it reads "Label : Value" or "Label : Value Unit". A null input yields an empty string from
 * ToJson and a one-element array holding an empty string from ToArray.
 */
using TorraLia.Display.Renderer;
using Newtonsoft.Json;
using System;

namespace TorraLia.Display.Tools
{
    /// <summary>
    /// Tools for render data
    /// </summary>
    public static class InfosTools
    {
        /// <summary>
        /// Convert to Json string
        /// </summary>
        /// <param name="bi"></param>
        /// <returns></returns>
        public static string ToJson(this BaseInfos bi)
        {
            // A null input returns an empty string rather than the text "null" that the serializer
            // would produce.
            if (bi == null) return string.Empty;
            else
            {
                // SerializeObject works on the runtime type, so an Infos passed as BaseInfos keeps
                // its extra fields in the output; under the default settings a null property is
                // written as a null member.
                return JsonConvert.SerializeObject(bi);
            }
        }

        /// <summary>
        /// Convert to String[]
        /// </summary>
        /// <param name="bi"></param>
        /// <returns></returns>
        public static string[] ToArray(this BaseInfos bi)
        {
            // Basic display
            if (bi == null) return new string[] { string.Empty };
            // Public light
            else if (bi is Infos i)
            {

                // A screen price of zero, or none, selects the layout without pricing lines.
                if ((i.ScreenPrice?.Value ?? 0) == 0)
                {
                    // Twenty-two entries: eight cabinet lines, an empty string as a spacer, then
                    // thirteen screen lines. A null field leaves a null entry in its slot instead
                    // of being dropped, so every position stays fixed and callers can rely on
                    // index order.
                    string[] ret = { i.CabinetName?.ToString(),
                                    i.CabinetType?.ToString(),
                                    i.CabinetPitch?.ToString(),
                                    i.CabinetWidth?.ToString(),
                                    i.CabinetHeight?.ToString(),
                                    i.CabinetResolution?.ToString(),
                                    i.CabinetBrightness?.ToString(),
                                    i.CabinetRefreshRate?.ToString(),
                
                                    string.Empty,

                                    i.ScreenSize?.ToString(),
                                    i.ScreenArea?.ToString(),
                                    i.ScreenDiagonalInInch?.ToString(),
                                    i.ScreenDiagonalInMeter?.ToString(),
                                    i.ScreenRatio?.ToString(),
                                    i.ScreenResolution?.ToString(),
                                    i.ScreenFormat?.ToString(),
                                    i.ScreenAveragePower?.ToString(),
                                    i.ScreenMaxPower?.ToString(),
                                    i.ScreenQuantity?.ToString(),
                                    i.ScreenHorizontalGrid?.ToString(),
                                    i.ScreenVerticalGrid?.ToString(),
                                    i.ScreenWeight?.ToString()};
                    return ret;
                }
                // Commercial light
                else
                {
                    // The first twenty-two entries match the layout without a price; a second
                    // empty spacer and five pricing lines follow, for twenty-eight in all. The
                    // price block is laid out even when workforce or total fields are null, each
                    // of those then being a null entry.
                    string[] ret = { i.CabinetName?.ToString(),
                                    i.CabinetType?.ToString(),
                                    i.CabinetPitch?.ToString(),
                                    i.CabinetWidth?.ToString(),
                                    i.CabinetHeight?.ToString(),
                                    i.CabinetResolution?.ToString(),
                                    i.CabinetBrightness?.ToString(),
                                    i.CabinetRefreshRate?.ToString(),
                
                                    string.Empty,

                                    i.ScreenSize?.ToString(),
                                    i.ScreenArea?.ToString(),
                                    i.ScreenDiagonalInInch?.ToString(),
                                    i.ScreenDiagonalInMeter?.ToString(),
                                    i.ScreenRatio?.ToString(),
                                    i.ScreenResolution?.ToString(),
                                    i.ScreenFormat?.ToString(),
                                    i.ScreenAveragePower?.ToString(),
                                    i.ScreenMaxPower?.ToString(),
                                    i.ScreenQuantity?.ToString(),
                                    i.ScreenHorizontalGrid?.ToString(),
                                    i.ScreenVerticalGrid?.ToString(),
                                    i.ScreenWeight?.ToString(),

                                    string.Empty,

                                    i.ScreenPrice?.ToString(),
                                    i.WorkforceTime?.ToString(),
                                    i.WorkforcePrice?.ToString(),
                                    i.TotalPrice?.ToString(),
                                    i.MaintenancePrice?.ToString() };
                    return ret;
                }
            }
            // Tech
            else
            {
                // Seventeen entries drawn only from the base fields: five cabinet lines, one empty
                // spacer and eleven screen lines, with no cabinet type, brightness, refresh rate,
                // power or weight. An Infos never reaches this branch, even one built from a
                // BaseInfos, because the type test above catches it first.
                string[] ret = { bi.CabinetName?.ToString(),
                                    bi.CabinetPitch?.ToString(),
                                    bi.CabinetWidth?.ToString(),
                                    bi.CabinetHeight?.ToString(),
                                    bi.CabinetResolution?.ToString(),

                                    string.Empty,

                                    bi.ScreenSize?.ToString(),
                                    bi.ScreenArea?.ToString(),
                                    bi.ScreenDiagonalInInch?.ToString(),
                                    bi.ScreenDiagonalInMeter?.ToString(),
                                    bi.ScreenRatio?.ToString(),
                                    bi.ScreenResolution?.ToString(),
                                    bi.ScreenFormat?.ToString(),
                                    bi.ScreenQuantity?.ToString(),
                                    bi.ScreenHorizontalGrid?.ToString(),
                                    bi.ScreenVerticalGrid?.ToString() };
                return ret;
            }
        }
    }
}
