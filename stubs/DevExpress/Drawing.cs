// Stand-in for the DevExpress drawing, printing, data-access and office value types that the reports and
// Model/FarmaSettings.cs name (DevExpress.Drawing, .XtraPrinting, .Utils, .DataAccess.ObjectBinding, .Office), a paid
// library that is not served here. Plain values that are stored and never drawn.
using System.ComponentModel;

namespace DevExpress.Drawing
{
    public enum DXFontStyle { Regular, Bold }

    public class DXFont
    {
        public DXFont(string name, float size, DXFontStyle style = DXFontStyle.Regular)
        {
            Name = name;
            Size = size;
            Style = style;
        }
        public string Name { get; }
        public float Size { get; }
        public DXFontStyle Style { get; }
    }

    public class DXMargins
    {
        public DXMargins(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
        public float Left { get; }
        public float Right { get; }
        public float Top { get; }
        public float Bottom { get; }
    }
}

namespace DevExpress.XtraPrinting
{
    [System.Flags]
    public enum BorderSide { Left = 1, Top = 2, Right = 4, Bottom = 8, All = 15 }
    /// <summary>
    /// Only three of the DevExpress alignments exist here.
    /// </summary>
    public enum TextAlignment { TopCenter, MiddleCenter, BottomLeft }
    public enum ImageSizeMode { ZoomImage }

    public class PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
        public float Dpi { get; }
    }
}

namespace DevExpress.XtraPrinting.Drawing
{
    public class ImageSource
    {
        public ImageSource(string format, string data)
        {
            Format = format;
            Data = data;
        }
        public string Format { get; }
        public string Data { get; }
    }
}

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }
        public float X { get; }
        public float Y { get; }
    }
}

namespace DevExpress.DataAccess.ObjectBinding
{
    /// <summary>Holds the objects (or the type describing them) that a report's bindings read.</summary>
    public class ObjectDataSource : Component, ISupportInitialize
    {
        public ObjectDataSource(IContainer container)
        {
            container.Add(this);
        }
        public string Name { get; set; }
        public object DataSource { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Office
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
