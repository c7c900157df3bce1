// Stand-in for the DevExpress XtraReports designer types (DevExpress.XtraReports.UI and .Parameters), a paid
// report renderer that is not served here. It holds the report, its bands, controls, bindings, parameters and data
// source as plain objects and renders nothing. Only the members the project's reports use.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum ProcessHiddenCellMode { StretchPreviousCell }
    /// <summary>
    /// BackSlant is the only member, so it is also the default value: an XRLine created here starts
    /// out back-slanted unless LineDirection is set. The DevExpress XRLine starts out horizontal,
    /// and its enum also has Horizontal, Vertical and Slant.
    /// </summary>
    public enum LineDirection { BackSlant }
    public enum HorizontalAnchorStyles { Both }

    public class StylePriority
    {
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    /// <summary>Binds a control property (e.g. "Text") to an expression (e.g. "[field]") at an event.</summary>
    public class ExpressionBinding
    {
        public ExpressionBinding(string eventName, string propertyName, string expression)
        {
            EventName = eventName;
            PropertyName = propertyName;
            Expression = expression;
        }
        public string EventName { get; }
        public string PropertyName { get; }
        public string Expression { get; }
    }

    public class XRControl : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public bool Multiline { get; set; }
        public bool KeepTogether { get; set; }
        public DXFont Font { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public HorizontalAnchorStyles AnchorHorizontal { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public List<ExpressionBinding> ExpressionBindings { get; } = new List<ExpressionBinding>();
        /// <summary>
        /// Controls is a plain list, so adding a control records no parent. The DevExpress control
        /// collection sets the added control's Parent.
        /// </summary>
        public List<XRControl> Controls { get; } = new List<XRControl>();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XRLabel : XRControl { }
    public class XRPageInfo : XRControl { }
    public class XRLine : XRControl { public LineDirection LineDirection { get; set; } }
    public class XRRichText : XRControl { public string SerializableRtfString { get; set; } }
    public class XRPictureBox : XRControl
    {
        public XtraPrinting.Drawing.ImageSource ImageSource { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }
    public class XRTable : XRControl
    {
        public ProcessHiddenCellMode ProcessHiddenCellMode { get; set; }
        public List<XRTableRow> Rows { get; } = new List<XRTableRow>();
    }
    public class XRTableRow : XRControl
    {
        public double Weight { get; set; }
        public List<XRTableCell> Cells { get; } = new List<XRTableCell>();
    }
    public class XRTableCell : XRControl
    {
        public double Weight { get; set; }
        public int RowSpan { get; set; }
        public float Angle { get; set; }
    }

    public class Band : XRControl { public float HeightF { get; set; } }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class PageHeaderBand : Band { }
    public class DetailBand : Band { }

    /// <summary>A report: bands, page settings, parameters and the data source its bindings read.</summary>
    public class XtraReport : Band
    {
        public List<Band> Bands { get; } = new List<Band>();
        public List<IComponent> ComponentStorage { get; } = new List<IComponent>();
        public List<Parameter> Parameters { get; } = new List<Parameter>();
        public List<ParameterPanelLayoutItem> ParameterPanelLayoutItems { get; } = new List<ParameterPanelLayoutItem>();
        public object DataSource { get; set; }
        public bool Landscape { get; set; }
        public DXMargins Margins { get; set; }
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public string Version { get; set; }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public enum Orientation { Horizontal }

    public class Parameter : Component
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public System.Type Type { get; set; }
        public object Value { get; set; }
        public string ValueInfo { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ParameterPanelLayoutItem { }

    public class ParameterLayoutItem : ParameterPanelLayoutItem
    {
        public ParameterLayoutItem(Parameter parameter, Orientation orientation)
        {
            Parameter = parameter;
            Orientation = orientation;
        }
        public Parameter Parameter { get; }
        public Orientation Orientation { get; }
    }
}
