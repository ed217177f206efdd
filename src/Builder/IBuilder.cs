/*
 * IBuilder sets a builder's inputs: a cabinet given directly or by name through an awaitable call,
 * canvas size, gradient, back and line colors, grid flag and image. IBuilderSpecialized produces
 * the picture, info set and links.
 */
using TorraLia.Display.Dto;
using TorraLia.Display.Renderer;
using System;
using System.Threading.Tasks;

namespace TorraLia.Display.Builder
{
	public interface IBuilder
	{
		void SetCabinet(BaseCabinet cabinet);

		Task SetCabinet(String cabinetName);

		void SetSize(Int32 width, Int32 height);

		void SetGradient(MColor start, MColor stop);

		void SetBackColor(MColor color);

		void SetLineColor(MColor color);

		void SetGrid(Boolean value);

		void SetImage(Byte[] image);
	}

	public interface IBuilderSpecialized
	{
		(Byte[] Picture, BaseInfos Infos, CabinetLink cabinetlink, SizeLink sizelink) BuildIt(Int32 r_width, Int32 r_height);
	}
}
