// Stand-in for SkiaSharp.Extended.Svg (not served here): reads an SVG document's size and records a
// picture of that size with SkiaSharp. The shapes are not drawn: no screen draws them on this machine.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SkiaSharp.Extended.Svg
{
    public class SKSvg
    {
        public SKPicture Picture { get; private set; }
        public SKSize CanvasSize { get; private set; }

        public SKPicture Load(Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            var viewBox = ((string)root.Attribute("viewBox"))?.Split(new[] { ' ', ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            CanvasSize = new SKSize(Length(root, "width", viewBox?[2]), Length(root, "height", viewBox?[3]));
            using (var recorder = new SKPictureRecorder())
            {
                recorder.BeginRecording(SKRect.Create(CanvasSize));
                Picture = recorder.EndRecording();
            }
            return Picture;
        }

        static float Length(XElement root, string name, float? fallback)
        {
            var text = ((string)root.Attribute(name))?.TrimEnd('p', 'x');
            return text != null ? float.Parse(text, CultureInfo.InvariantCulture) : fallback ?? 0;
        }
    }
}
