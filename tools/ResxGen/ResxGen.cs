// ResxGen: writes a .resx of placeholder images for the forms' designer code, and on request the
// strongly typed class over it. Bitmaps go through Mono's ResXResourceWriter. Mono cannot serialize
// an ImageListStreamer, so an ImageList's stream is built here instead. It is a BinaryFormatter graph
// of type System.Windows.Forms.ImageListStreamer whose one member "Data" holds 'MSFt' and then the
// run-length-coded ImageList stream. That stream is a 28-byte "IL" header, a 32 bpp BMP with the
// images four to a row, and a 1 bpp mask BMP in which a set bit is transparent. Mono's
// ImageListStreamer(SerializationInfo, StreamingContext) reads that.
//
// Build and run it with Mono from the repository root:
//   mcs -out:/tmp/ResxGen.exe -r:System.Windows.Forms.dll -r:System.Drawing.dll -r:System.Xml.Linq.dll tools/ResxGen/ResxGen.cs
//   mono /tmp/ResxGen.exe OUT.resx [-class NAMESPACE.CLASS=OUT.cs] NAME=SOURCE...
// SOURCE is one of:
//   16x16                    a blank (transparent) Bitmap of that size
//   square:16x16             a visible blank square of that size: a light fill with a thin grey border
//   some/file.png            a Bitmap read from a file
//   list:48x16:blank:11      an ImageListStreamer of 11 blank images of 48x16
//   list:48x16:lines:11      the same with horizontal line samples: sample i shows the Cell control's line
//                            style i + 2 (the style EditFormV3 sends for it), styles 2 to 12
//   list:16x16:a.png,b.png   an ImageListStreamer of the given files, each cut to 16x16
// -class also writes the strongly typed resource class (like the one Visual Studio generates) for the
// manifest name NAMESPACE.CLASS, with one property for each entry.
// The files of NortaNia were written with:
//   mono /tmp/ResxGen.exe NortaNia/src/Forms/EditFormV3.resx BorderLineImageList.ImageStream=list:48x16:lines:11
//   mono /tmp/ResxGen.exe NortaNia/src/Properties/Resources.resx \
//     -class NortaNia.Properties.Resources=NortaNia/src/Properties/Resources.Designer.cs \
//     $(grep -o 'Properties\.Resources\.[A-Za-z0-9_]*' NortaNia/src/Forms/EditFormV3.Designer.cs | sed 's/.*\.//; s/$/=square:16x16/' | sort -u)
// In GarroRa the images of the image-only tool-strip buttons (the arrow_*_blue resources and the expand,
// collapse and reload buttons of the tree panes) carry the square:16x16 image written by this tool.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

static class ResxGen
{
    static int Main(string[] args)
    {
        if (args.Length < 2) { Console.Error.WriteLine("usage: ResxGen OUT.resx [-class NS.CLASS=OUT.cs] NAME=SOURCE..."); return 2; }
        string className = null, classFile = null;
        var entries = new List<KeyValuePair<string, object>>();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "-class") { string[] c = args[++i].Split(new[] { '=' }, 2); className = c[0]; classFile = c[1]; continue; }
            string[] kv = args[i].Split(new[] { '=' }, 2);
            entries.Add(new KeyValuePair<string, object>(kv[0], Source(kv[1])));
        }
        var resx = new MemoryStream();
        using (var writer = new ResXResourceWriter(resx))
            foreach (var e in entries) writer.AddResource(e.Key, e.Value);
        XDocument.Load(new MemoryStream(resx.ToArray())).Save(args[0]);   // Mono writes one line; indent it
        if (classFile != null) File.WriteAllText(classFile, StronglyTypedClass(className, entries));
        return 0;
    }

    static object Source(string source)
    {
        if (source.StartsWith("square:")) return Square(Size(source.Substring(7)));
        if (!source.StartsWith("list:")) return File.Exists(source) ? new Bitmap(source) : new Bitmap(Size(source).Width, Size(source).Height);
        string[] p = source.Split(new[] { ':' }, 4);
        Size size = Size(p[1]);
        Bitmap[] images;
        if (p[2] == "blank" || p[2] == "lines")
            images = Enumerable.Range(0, int.Parse(p[3])).Select(i => p[2] == "lines" ? Line(size, i) : new Bitmap(size.Width, size.Height)).ToArray();
        else
            images = string.Join(":", p, 2, p.Length - 2).Split(',').Select(f => new Bitmap(f)).ToArray();
        return new StreamerData(ImageListData(images, size.Width, size.Height));
    }

    static Size Size(string text)
    {
        string[] wh = text.Split('x');
        return new Size(int.Parse(wh[0]), int.Parse(wh[1]));
    }

    // A light square with a thin grey border: a placeholder that an image-only button shows.
    static Bitmap Square(Size size)
    {
        var bmp = new Bitmap(size.Width, size.Height);
        using (var g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.FromArgb(240, 240, 240));
            g.DrawRectangle(Pens.Gray, 0, 0, size.Width - 1, size.Height - 1);
        }
        return bmp;
    }

    // A black horizontal line across the middle: sample index i shows line style i + 2, the style
    // EditFormV3 sends for it, as the Cell control draws it: 2 thin, 3 medium, 4 thick, 5 dash, 6 dot,
    // 7 dash-dot, 8 dash-dot-dot, 9 double, 10 medium dash, 11 medium dash-dot, 12 thick dash. Thin is
    // 1 pixel, medium 2 and thick 3; a dash is GDI+'s, in units of the thickness.
    static Bitmap Line(Size size, int index)
    {
        int[][] dashes = { new[] { 1, 0 }, new[] { 3, 1 }, new[] { 1, 1 }, new[] { 3, 1, 1, 1 }, new[] { 3, 1, 1, 1, 1, 1 } };
        int[] thicknesses = { 1, 2, 3, 1, 1, 1, 1, 1, 2, 2, 3 }, dashOf = { 0, 0, 0, 1, 2, 3, 4, 0, 1, 3, 1 };
        int[] dash = dashes[dashOf[index]];
        bool twin = index + 2 == 9;
        int thickness = thicknesses[index], top = size.Height / 2 - thickness / 2;
        var rowsDrawn = twin ? new[] { top - 2, top + 1 } : Enumerable.Range(top, thickness).ToArray();
        var bmp = new Bitmap(size.Width, size.Height);
        for (int x = 2; x < size.Width - 2; x++)
        {
            int pos = (x - 2) / thickness % dash.Sum(), seg = 0;
            while (pos >= dash[seg]) pos -= dash[seg++];
            if (seg % 2 == 0)
                foreach (int y in rowsDrawn) bmp.SetPixel(x, y, Color.Black);
        }
        return bmp;
    }

    // 'MSFt' + run-length-coded (count, byte) pairs of: the IL header, the colour BMP and the mask BMP.
    static byte[] ImageListData(Bitmap[] images, int cx, int cy)
    {
        const int cols = 4;
        int rows = (images.Length + cols - 1) / cols, w = cols * cx, h = rows * cy;
        var raw = new MemoryStream();
        var bw = new BinaryWriter(raw);
        bw.Write((ushort)0x4C49);            // "IL"
        bw.Write((ushort)0x101);             // version
        bw.Write((ushort)images.Length);     // cCurImage
        bw.Write((ushort)images.Length);     // cMaxImage
        bw.Write((ushort)cols);              // cGrow: images per row
        bw.Write((ushort)cx);
        bw.Write((ushort)cy);
        bw.Write(0xFFFFFFFFu);               // background CLR_NONE
        bw.Write((ushort)0x21);              // ILC_MASK | ILC_COLOR32
        for (int i = 0; i < 4; i++) bw.Write((short)-1);   // overlay images
        int maskStride = (w + 31) / 32 * 4;
        var colour = new byte[w * 4 * h];
        var mask = new byte[maskStride * h];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                int index = y / cy * cols + x / cx, row = h - 1 - y;   // BMP rows go bottom-up
                Bitmap image = index < images.Length ? images[index] : null;
                Color c = image != null && x % cx < image.Width && y % cy < image.Height ? image.GetPixel(x % cx, y % cy) : Color.Transparent;
                if (c.A == 0) { mask[row * maskStride + x / 8] |= (byte)(0x80 >> (x % 8)); continue; }
                int o = (row * w + x) * 4;
                colour[o] = c.B; colour[o + 1] = c.G; colour[o + 2] = c.R; colour[o + 3] = c.A;
            }
        WriteBmp(bw, w, h, 32, new uint[0], colour);
        WriteBmp(bw, w, h, 1, new uint[] { 0x000000, 0xFFFFFF }, mask);
        byte[] plain = raw.ToArray();
        var coded = new MemoryStream();
        coded.Write(new byte[] { (byte)'M', (byte)'S', (byte)'F', (byte)'t' }, 0, 4);
        for (int i = 0; i < plain.Length;)
        {
            int run = 1;
            while (run < 255 && i + run < plain.Length && plain[i + run] == plain[i]) run++;
            coded.WriteByte((byte)run);
            coded.WriteByte(plain[i]);
            i += run;
        }
        return coded.ToArray();
    }

    static void WriteBmp(BinaryWriter bw, int w, int h, int bpp, uint[] palette, byte[] bits)
    {
        int offset = 14 + 40 + 4 * palette.Length;
        bw.Write((byte)'B'); bw.Write((byte)'M'); bw.Write(offset + bits.Length); bw.Write(0); bw.Write(offset);
        bw.Write(40); bw.Write(w); bw.Write(h); bw.Write((short)1); bw.Write((short)bpp);
        bw.Write(0);                         // BI_RGB
        bw.Write(0);                         // biSizeImage 0: Mono adds it to the file size when it cuts the BMP out
        bw.Write(0); bw.Write(0); bw.Write(palette.Length); bw.Write(0);
        foreach (uint c in palette) bw.Write(c);
        bw.Write(bits);
    }

    static string StronglyTypedClass(string fullName, List<KeyValuePair<string, object>> entries)
    {
        int dot = fullName.LastIndexOf('.');
        string ns = fullName.Substring(0, dot), name = fullName.Substring(dot + 1);
        var sb = new StringBuilder();
        sb.Append("//------------------------------------------------------------------------------\n")
          .Append("// <auto-generated>\n//     Written by tools/ResxGen from ").Append(name).Append(".resx; regenerate it rather than edit it.\n")
          .Append("// </auto-generated>\n//------------------------------------------------------------------------------\n\n")
          .Append("namespace ").Append(ns).Append("\n{\n")
          .Append("    /// <summary>A strongly typed resource class for looking up the images of ").Append(name).Append(".resx.</summary>\n")
          .Append("    [global::System.CodeDom.Compiler.GeneratedCodeAttribute(\"ResxGen\", \"1.0\")]\n")
          .Append("    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]\n")
          .Append("    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]\n")
          .Append("    internal static class ").Append(name).Append("\n    {\n")
          .Append("        private static global::System.Resources.ResourceManager resourceMan;\n\n")
          .Append("        private static global::System.Globalization.CultureInfo resourceCulture;\n\n")
          .Append("        /// <summary>The cached ResourceManager instance used by this class.</summary>\n")
          .Append("        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]\n")
          .Append("        internal static global::System.Resources.ResourceManager ResourceManager\n        {\n            get\n            {\n")
          .Append("                if (object.ReferenceEquals(resourceMan, null))\n                {\n")
          .Append("                    resourceMan = new global::System.Resources.ResourceManager(\"").Append(fullName).Append("\", typeof(").Append(name).Append(").Assembly);\n")
          .Append("                }\n                return resourceMan;\n            }\n        }\n\n")
          .Append("        /// <summary>Overrides the current thread's CurrentUICulture for lookups through this class.</summary>\n")
          .Append("        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]\n")
          .Append("        internal static global::System.Globalization.CultureInfo Culture\n        {\n")
          .Append("            get { return resourceCulture; }\n            set { resourceCulture = value; }\n        }\n");
        foreach (var e in entries)
        {
            string type = e.Value is Bitmap ? "global::System.Drawing.Bitmap" : "global::System.Windows.Forms.ImageListStreamer";
            sb.Append("\n        internal static ").Append(type).Append(" ").Append(e.Key).Append("\n        {\n            get\n            {\n")
              .Append("                object obj = ResourceManager.GetObject(\"").Append(e.Key).Append("\", resourceCulture);\n")
              .Append("                return ((").Append(type).Append(")(obj));\n            }\n        }\n");
        }
        return sb.Append("    }\n}\n").ToString();
    }
}

// Stands in for an ImageListStreamer when serializing: the graph names ImageListStreamer and carries "Data".
[Serializable]
sealed class StreamerData : ISerializable
{
    readonly byte[] data;
    public StreamerData(byte[] data) { this.data = data; }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.FullTypeName = typeof(ImageListStreamer).FullName;
        info.AssemblyName = typeof(ImageListStreamer).Assembly.FullName;
        info.AddValue("Data", data, typeof(byte[]));
    }
}
