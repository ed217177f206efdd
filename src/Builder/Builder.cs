/*
 * Holds the drawing settings and the selected cabinet that a subclass reads when it builds a
 * picture. The setters overwrite shared protected fields, so the last call before building wins.
 * Null cabinets, and sizes under 50, are ignored and leave the earlier value in place. The canvas
 * starts at 450 x 450.
 */
using TorraLia.Display.Cache;
using TorraLia.Display.Dto;
using System;
using System.Threading.Tasks;

namespace TorraLia.Display.Builder
{
    public class Builder: IBuilder
    {
        protected int canvas_width = 450;
        protected int canvas_height = 450;
        
        protected MColor gradient_start = new MColor(0xff, 0xaa, 0xcc, 0x78);
        protected MColor gradient_end = new MColor(0xff, 0x7d, 0xc8, 0xa7);
        protected MColor backColor = new MColor(0x00, 0x96, 0xff);
        protected MColor linesColor = new MColor(0x00, 0x00, 0x00);
        protected bool gridEnabled = false;
        protected BaseCabinet base_cabinet = null;

        protected byte[] image = null;

        public Cabinet GetCabinet()
        {
            // Gives null when the stored cabinet is only a BaseCabinet, such as one made with new
            // BaseCabinet(), and not a Cabinet.
            return base_cabinet as Cabinet;
        }

        public void SetCabinet(BaseCabinet cabinet)
        {
            if (cabinet == null) return;
            base_cabinet = cabinet;
        }

        public async Task SetCabinet(string cabinetName)
        {
            BaseCabinet cabinet;

            // Names containing the marker are looked up with GetImpByName and all other names with
            // GetChiByName. A lookup that returns null keeps the current cabinet.
            if (cabinetName.Contains("NikoLight")) cabinet = await CabinetCache.GetImpByName(cabinetName);
            else cabinet = await CabinetCache.GetChiByName(cabinetName);

            if (cabinet == null) return;
            base_cabinet = cabinet;
        }

        public void SetSize(int width_height)
        {
            // A side under 50 is ignored, so SetSize(40) leaves the canvas as it was.
            if (width_height < 50) return;
            canvas_width = width_height;
            canvas_height = width_height;
        }

        public void SetSize(int width, int height)
        {
            if (width < 50 || height < 50) return;
            canvas_width = width;
            canvas_height = height;
        }

        public void SetGradient(MColor start, MColor stop)
        {
            gradient_start = start;
            gradient_end = stop;
        }

        public void SetBackColor(MColor color)
        {
            backColor = color;
        }

        public void SetLineColor(MColor color)
        {
            linesColor = color;
        }

        public void SetGrid(bool value = true)
        {
            gridEnabled = value;
        }

        public void SetImage(byte[] image)
        {
            this.image = image;
        }
    }
}
