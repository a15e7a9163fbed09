/*
 * A borderless form, centered on screen, fills itself with a gauge control holding one linear
 * scale from 0 to 100 and ten state indicators tied to it. Each indicator pairs an active and an
 * inactive state. Each active interval starts ten units after the one before and runs to 100. A
 * higher scale value therefore lights a longer run of indicators: at the built-in value 65,
 * indicators one to seven are in their active interval.
 */
namespace SyroTia
{
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;
    using DevExpress.XtraGauges.Core.Model;
    using DevExpress.XtraGauges.Win.Gauges.Linear;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmSpinnyThing : Form
    {
        private const StateIndicatorShapeType ActiveShape = (StateIndicatorShapeType)117;
        private const StateIndicatorShapeType InactiveShape = (StateIndicatorShapeType)113;
        private const TickmarkShapeType MajorTickShape = (TickmarkShapeType)69;
        private const TickmarkShapeType MinorTickShape = (TickmarkShapeType)70;

        private IContainer components = null;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl;
        private LinearGauge gauge;
        /// <summary>
        /// The ten indicators sit on a ring around (62.5, 125), going clockwise from the left.
        /// </summary>
        private LinearScaleStateIndicatorComponent indicator1;
        private LinearScaleComponent scale;
        private LinearScaleStateIndicatorComponent indicator2;
        private LinearScaleStateIndicatorComponent indicator3;
        private LinearScaleStateIndicatorComponent indicator4;
        private LinearScaleStateIndicatorComponent indicator5;
        private LinearScaleStateIndicatorComponent indicator6;
        private LinearScaleStateIndicatorComponent indicator7;
        private LinearScaleStateIndicatorComponent indicator8;
        private LinearScaleStateIndicatorComponent indicator9;
        private LinearScaleStateIndicatorComponent indicator10;

        public frmSpinnyThing()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here; the gauge goes with its gauge control, a child
            // control that base.Dispose disposes.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All settings are made between BeginInit and EndInit with layout suspended, so they take
        /// effect together.
        /// </summary>
        private void InitializeComponent()
        {
            ScaleIndicatorState activeState1 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState1 = new ScaleIndicatorState();
            ScaleLabel label = new ScaleLabel();
            ScaleIndicatorState activeState2 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState2 = new ScaleIndicatorState();
            ScaleIndicatorState activeState3 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState3 = new ScaleIndicatorState();
            ScaleIndicatorState activeState4 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState4 = new ScaleIndicatorState();
            ScaleIndicatorState activeState5 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState5 = new ScaleIndicatorState();
            ScaleIndicatorState activeState6 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState6 = new ScaleIndicatorState();
            ScaleIndicatorState activeState7 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState7 = new ScaleIndicatorState();
            ScaleIndicatorState activeState8 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState8 = new ScaleIndicatorState();
            ScaleIndicatorState activeState9 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState9 = new ScaleIndicatorState();
            ScaleIndicatorState activeState10 = new ScaleIndicatorState();
            ScaleIndicatorState inactiveState10 = new ScaleIndicatorState();
            this.gauge = new LinearGauge();
            this.indicator1 = new LinearScaleStateIndicatorComponent();
            this.scale = new LinearScaleComponent();
            this.indicator2 = new LinearScaleStateIndicatorComponent();
            this.indicator3 = new LinearScaleStateIndicatorComponent();
            this.indicator4 = new LinearScaleStateIndicatorComponent();
            this.indicator5 = new LinearScaleStateIndicatorComponent();
            this.indicator6 = new LinearScaleStateIndicatorComponent();
            this.indicator7 = new LinearScaleStateIndicatorComponent();
            this.indicator8 = new LinearScaleStateIndicatorComponent();
            this.indicator9 = new LinearScaleStateIndicatorComponent();
            this.indicator10 = new LinearScaleStateIndicatorComponent();
            ((ISupportInitialize) this.gauge).BeginInit();
            ((ISupportInitialize) this.indicator1).BeginInit();
            ((ISupportInitialize) this.scale).BeginInit();
            ((ISupportInitialize) this.indicator2).BeginInit();
            ((ISupportInitialize) this.indicator3).BeginInit();
            ((ISupportInitialize) this.indicator4).BeginInit();
            ((ISupportInitialize) this.indicator5).BeginInit();
            ((ISupportInitialize) this.indicator6).BeginInit();
            ((ISupportInitialize) this.indicator7).BeginInit();
            ((ISupportInitialize) this.indicator8).BeginInit();
            ((ISupportInitialize) this.indicator9).BeginInit();
            ((ISupportInitialize) this.indicator10).BeginInit();
            base.SuspendLayout();
            // The gauge is drawn only inside a gauge control on the form.
            this.gaugeControl = new DevExpress.XtraGauges.Win.GaugeControl();
            this.gaugeControl.Dock = DockStyle.Fill;
            this.gaugeControl.Gauges.Add(this.gauge);
            this.Controls.Add(this.gaugeControl);
            this.gauge.Bounds = new Rectangle(6, 6, 238, 388);
            this.gauge.Indicators.AddRange(new LinearScaleStateIndicatorComponent[] { this.indicator1, this.indicator2, this.indicator3, this.indicator4, this.indicator5, this.indicator6, this.indicator7, this.indicator8, this.indicator9, this.indicator10 });
            this.gauge.Name = ResourceLookup.StringTable.GetString(30132);
            this.gauge.Scales.AddRange(new LinearScaleComponent[] { this.scale });
            this.indicator1.Center = new PointF2D(15f, 125f);
            this.indicator1.IndicatorScale = this.scale;
            this.indicator1.Name = ResourceLookup.StringTable.GetString(30160);
            this.indicator1.Size = new SizeF(28.94356f, 28.94356f);
            activeState1.IntervalLength = 100f;
            activeState1.Name = ResourceLookup.StringTable.GetString(30184);
            activeState1.ShapeType = ActiveShape;
            activeState1.StartValue = 0.01f;
            inactiveState1.IntervalLength = 0f;
            inactiveState1.Name = ResourceLookup.StringTable.GetString(30202);
            inactiveState1.ShapeType = InactiveShape;
            this.indicator1.States.AddRange(new IIndicatorState[] { activeState1, inactiveState1 });
            this.indicator1.ZOrder = 100;
            this.scale.AppearanceTickmarkText.TextBrush = new SolidBrushObject(ResourceLookup.StringTable.GetString(30216));
            this.scale.EndPoint = new PointF2D(62.5f, 225f);
            label.AppearanceText.Font = new Font(ResourceLookup.StringTable.GetString(30242), 14f);
            label.AppearanceText.TextBrush = new SolidBrushObject(ResourceLookup.StringTable.GetString(30258));
            label.FormatString = ResourceLookup.StringTable.GetString(30284);
            label.Name = ResourceLookup.StringTable.GetString(30308);
            label.Position = new PointF2D(62.5f, 125f);
            label.Size = new SizeF(60f, 30f);
            label.Text = "";
            this.scale.Labels.AddRange(new ILabel[] { label });
            this.scale.MajorTickCount = 2;
            this.scale.MajorTickmark.FormatString = ResourceLookup.StringTable.GetString(30324);
            this.scale.MajorTickmark.ShapeOffset = -20f;
            this.scale.MajorTickmark.ShapeType = MajorTickShape;
            this.scale.MajorTickmark.ShowText = false;
            this.scale.MajorTickmark.ShowTick = false;
            this.scale.MajorTickmark.TextOffset = -32f;
            this.scale.MaxValue = 100f;
            this.scale.MinorTickCount = 0;
            this.scale.MinorTickmark.ShapeOffset = -14f;
            this.scale.MinorTickmark.ShapeType = MinorTickShape;
            this.scale.MinorTickmark.ShowTick = false;
            this.scale.Name = ResourceLookup.StringTable.GetString(30340);
            this.scale.StartPoint = new PointF2D(62.5f, 25f);
            this.scale.Value = 65f;
            this.indicator2.Center = new PointF2D(22.05f, 95.61f);
            this.indicator2.IndicatorScale = this.scale;
            this.indicator2.Name = ResourceLookup.StringTable.GetString(30356);
            this.indicator2.Size = new SizeF(28.94356f, 28.94356f);
            activeState2.IntervalLength = 90f;
            activeState2.Name = ResourceLookup.StringTable.GetString(30380);
            activeState2.ShapeType = ActiveShape;
            activeState2.StartValue = 10f;
            inactiveState2.IntervalLength = 10f;
            inactiveState2.Name = ResourceLookup.StringTable.GetString(30398);
            inactiveState2.ShapeType = InactiveShape;
            this.indicator2.States.AddRange(new IIndicatorState[] { activeState2, inactiveState2 });
            this.indicator2.ZOrder = 99;
            this.indicator3.Center = new PointF2D(47.05f, 77.45f);
            this.indicator3.IndicatorScale = this.scale;
            this.indicator3.Name = ResourceLookup.StringTable.GetString(30412);
            this.indicator3.Size = new SizeF(28.94356f, 28.94356f);
            activeState3.IntervalLength = 80f;
            activeState3.Name = ResourceLookup.StringTable.GetString(30436);
            activeState3.ShapeType = ActiveShape;
            activeState3.StartValue = 20f;
            inactiveState3.IntervalLength = 20f;
            inactiveState3.Name = ResourceLookup.StringTable.GetString(30454);
            inactiveState3.ShapeType = InactiveShape;
            this.indicator3.States.AddRange(new IIndicatorState[] { activeState3, inactiveState3 });
            this.indicator3.ZOrder = 98;
            this.indicator4.Center = new PointF2D(77.95f, 77.45f);
            this.indicator4.IndicatorScale = this.scale;
            this.indicator4.Name = ResourceLookup.StringTable.GetString(30468);
            this.indicator4.Size = new SizeF(28.94356f, 28.94356f);
            activeState4.IntervalLength = 70f;
            activeState4.Name = ResourceLookup.StringTable.GetString(30492);
            activeState4.ShapeType = ActiveShape;
            activeState4.StartValue = 30f;
            inactiveState4.IntervalLength = 30f;
            inactiveState4.Name = ResourceLookup.StringTable.GetString(30510);
            inactiveState4.ShapeType = InactiveShape;
            this.indicator4.States.AddRange(new IIndicatorState[] { activeState4, inactiveState4 });
            this.indicator4.ZOrder = 97;
            this.indicator5.Center = new PointF2D(102.95f, 95.61f);
            this.indicator5.IndicatorScale = this.scale;
            this.indicator5.Name = ResourceLookup.StringTable.GetString(30524);
            this.indicator5.Size = new SizeF(28.94356f, 28.94356f);
            activeState5.IntervalLength = 60f;
            activeState5.Name = ResourceLookup.StringTable.GetString(30548);
            activeState5.ShapeType = ActiveShape;
            activeState5.StartValue = 40f;
            inactiveState5.IntervalLength = 40f;
            inactiveState5.Name = ResourceLookup.StringTable.GetString(30566);
            inactiveState5.ShapeType = InactiveShape;
            this.indicator5.States.AddRange(new IIndicatorState[] { activeState5, inactiveState5 });
            this.indicator5.ZOrder = 96;
            this.indicator6.Center = new PointF2D(110f, 125f);
            this.indicator6.IndicatorScale = this.scale;
            this.indicator6.Name = ResourceLookup.StringTable.GetString(30580);
            this.indicator6.Size = new SizeF(28.94356f, 28.94356f);
            activeState6.IntervalLength = 50f;
            activeState6.Name = ResourceLookup.StringTable.GetString(30604);
            activeState6.ShapeType = ActiveShape;
            activeState6.StartValue = 50f;
            inactiveState6.IntervalLength = 50f;
            inactiveState6.Name = ResourceLookup.StringTable.GetString(30622);
            inactiveState6.ShapeType = InactiveShape;
            this.indicator6.States.AddRange(new IIndicatorState[] { activeState6, inactiveState6 });
            this.indicator6.ZOrder = 95;
            this.indicator7.Center = new PointF2D(102.92f, 154.39f);
            this.indicator7.IndicatorScale = this.scale;
            this.indicator7.Name = ResourceLookup.StringTable.GetString(30636);
            this.indicator7.Size = new SizeF(28.94356f, 28.94356f);
            activeState7.IntervalLength = 40f;
            activeState7.Name = ResourceLookup.StringTable.GetString(30660);
            activeState7.ShapeType = ActiveShape;
            activeState7.StartValue = 60f;
            inactiveState7.IntervalLength = 60f;
            inactiveState7.Name = ResourceLookup.StringTable.GetString(30678);
            inactiveState7.ShapeType = InactiveShape;
            this.indicator7.States.AddRange(new IIndicatorState[] { activeState7, inactiveState7 });
            this.indicator7.ZOrder = 94;
            this.indicator8.Center = new PointF2D(77.95f, 172.55f);
            this.indicator8.IndicatorScale = this.scale;
            this.indicator8.Name = ResourceLookup.StringTable.GetString(30692);
            this.indicator8.Size = new SizeF(28.94356f, 28.94356f);
            activeState8.IntervalLength = 30f;
            activeState8.Name = ResourceLookup.StringTable.GetString(30716);
            activeState8.ShapeType = ActiveShape;
            activeState8.StartValue = 70f;
            inactiveState8.IntervalLength = 70f;
            inactiveState8.Name = ResourceLookup.StringTable.GetString(30734);
            inactiveState8.ShapeType = InactiveShape;
            this.indicator8.States.AddRange(new IIndicatorState[] { activeState8, inactiveState8 });
            this.indicator8.ZOrder = 93;
            this.indicator9.Center = new PointF2D(47.05f, 172.55f);
            this.indicator9.IndicatorScale = this.scale;
            this.indicator9.Name = ResourceLookup.StringTable.GetString(30748);
            this.indicator9.Size = new SizeF(28.94356f, 28.94356f);
            activeState9.IntervalLength = 20f;
            activeState9.Name = ResourceLookup.StringTable.GetString(30772);
            activeState9.ShapeType = ActiveShape;
            activeState9.StartValue = 80f;
            inactiveState9.IntervalLength = 80f;
            inactiveState9.Name = ResourceLookup.StringTable.GetString(30790);
            inactiveState9.ShapeType = InactiveShape;
            this.indicator9.States.AddRange(new IIndicatorState[] { activeState9, inactiveState9 });
            this.indicator9.ZOrder = 92;
            this.indicator10.Center = new PointF2D(22.05f, 154.39f);
            this.indicator10.IndicatorScale = this.scale;
            this.indicator10.Name = ResourceLookup.StringTable.GetString(30804);
            this.indicator10.Size = new SizeF(28.94356f, 28.94356f);
            activeState10.IntervalLength = 10f;
            activeState10.Name = ResourceLookup.StringTable.GetString(30828);
            activeState10.ShapeType = ActiveShape;
            activeState10.StartValue = 90f;
            inactiveState10.IntervalLength = 90f;
            inactiveState10.Name = ResourceLookup.StringTable.GetString(30846);
            inactiveState10.ShapeType = InactiveShape;
            this.indicator10.States.AddRange(new IIndicatorState[] { activeState10, inactiveState10 });
            this.indicator10.ZOrder = 91;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 346);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = ResourceLookup.StringTable.GetString(30860);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ResourceLookup.StringTable.GetString(30892);
            ((ISupportInitialize) this.gauge).EndInit();
            ((ISupportInitialize) this.indicator1).EndInit();
            ((ISupportInitialize) this.scale).EndInit();
            ((ISupportInitialize) this.indicator2).EndInit();
            ((ISupportInitialize) this.indicator3).EndInit();
            ((ISupportInitialize) this.indicator4).EndInit();
            ((ISupportInitialize) this.indicator5).EndInit();
            ((ISupportInitialize) this.indicator6).EndInit();
            ((ISupportInitialize) this.indicator7).EndInit();
            ((ISupportInitialize) this.indicator8).EndInit();
            ((ISupportInitialize) this.indicator9).EndInit();
            ((ISupportInitialize) this.indicator10).EndInit();
            base.ResumeLayout(false);
        }
    }
}
