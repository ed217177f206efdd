// The library's caller: points the catalogues at two URL bases, sets the cabinet by name on both
// builders, writes the two walls as PNG files in the working directory and prints their figures
// and links.
using TorraLia.Display.Builder;
using TorraLia.Display.Cache;
using TorraLia.Display.Tools;

if (args.Length != 5)
{
    Console.Error.WriteLine("usage: MAIN_URL_BASE SAFETY_URL_BASE CABINET_NAME WIDTH_MM HEIGHT_MM");
    return 2;
}

CabinetCache.SetUrls(args[0], args[1]);
int width = int.Parse(args[3]);
int height = int.Parse(args[4]);

foreach (var (file, builder) in new (string, Builder)[] { ("wall_drawingcore.png", new BuilderDrawingCore()), ("wall_skiasharp.png", new BuilderSkiaSharp()) })
{
    await builder.SetCabinet(args[2]);
    var (picture, infos, cabinetLink, sizeLink) = ((IBuilderSpecialized)builder).BuildIt(width, height);
    if (picture == null)
    {
        Console.Error.WriteLine($"No wall: \"{args[2]}\" is in no catalogue, or is larger than {width} x {height} mm");
        return 1;
    }

    File.WriteAllBytes(file, picture);
    Console.WriteLine($"== {file}");
    foreach (string line in infos.ToArray())
        Console.WriteLine(line);
    Console.WriteLine(cabinetLink);
    Console.WriteLine(sizeLink);
}
return 0;
