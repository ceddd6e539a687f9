/*
 * Maps a number onto a green–yellow–red scale and draws that scale as a horizontal gradient on a
 * panel that fills the control. Every overload ends in Spectrum(double, double), which normalises
 * the value and builds the colour. The panel's Paint handler uses the same three stops, so a
 * returned colour matches the strip at that fraction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;




namespace CynoNo.Fusion.Studio
{
public class ControlPalette : UserControl
{
//################################################################################
#region code
public ControlPalette()
{
    InitializeComponent();
}
//--------------------------------------------------------------------------------
#endregion
//################################################################################
#region Spectrum

public Color Spectrum(double dVal)
{
    return Spectrum(dVal, 0);
}

public Color Spectrum(double dVal, double dMax)
{
    if (dMax != 0)
    {
        // With dMax zero, dVal is taken as a fraction already; otherwise it is scaled, e.g. 30 of
        // 40 gives 0.75.
        dVal = dVal / dMax;
    }

    if (dVal < 0) dVal = Math.Abs(dVal);
    if (dVal > 1) dVal = 1;

    int red = 0;
    int green = 0;

    // The upper half keeps red at 255 and fades green, so 0.75 gives green (int)(255*0.5)=127; the
    // lower half keeps green and raises red, so 0.25 gives red 127.
    if (dVal > 0.5)
    {
        red = 255;
        green = (int)(255 * (1.0 - 2.0 * (dVal - 0.5)));
    }
    else
    {
        green = 255;
        red = (int)(510 * dVal);
    }

    Color c = Color.FromArgb(255, red, green, 0);
    return c;
}

public Color Spectrum(string sVal)
{
    return Spectrum(sVal, 0);
}

public Color Spectrum(string sVal, double dMax)
{
    double dVal = 0;
    // Unparsable or null text leaves dVal at 0, which yields pure green; parsing uses the current
    // culture.
    double.TryParse(sVal, out dVal);
    return Spectrum(dVal, dMax);
}
//--------------------------------------------------------------------------------
#endregion
//################################################################################
#region Dispose, InitializeComponent

protected override void Dispose(bool disposing)
{
	if (disposing && (components != null)) 
	{
	    components.Dispose();
	}
	base.Dispose(disposing);
}

private void InitializeComponent()
{
    this.panelSpectrum = new System.Windows.Forms.Panel();
    this.SuspendLayout();
    // 
    // panelSpectrum
    // 
    this.panelSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
    this.panelSpectrum.Location = new System.Drawing.Point(0, 0);
    this.panelSpectrum.Name = "panelSpectrum";
    this.panelSpectrum.Size = new System.Drawing.Size(387, 37);
    this.panelSpectrum.TabIndex = 1;
    this.panelSpectrum.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintSpectrum);
    // 
    // ControlPalette
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.panelSpectrum);
    this.Name = "ControlPalette";
    this.Size = new System.Drawing.Size(387, 37);
    this.ResumeLayout(false);
}
//--------------------------------------------------------------------------------
#endregion
//################################################################################
#region Controls

private IContainer components;
private System.Windows.Forms.Panel panelSpectrum;

#endregion //Controls
//################################################################################
#region Spectrum

private void PaintSpectrum(object sender, PaintEventArgs e)
{
    Rectangle r = this.panelSpectrum.ClientRectangle;
    LinearGradientBrush rb = new LinearGradientBrush(r, System.Drawing.Color.Green, System.Drawing.Color.Red, LinearGradientMode.Horizontal);

    //green yellow red
    Color[] rainbowColors = { Color.Lime, Color.Yellow, Color.Red };
    // Stops at 0, 0.5 and 1 match Spectrum's break at 0.5, and these colours replace the Green/Red
    // endpoints given to the brush constructor.
    float[] rainbowPos = { 0.0f, 0.5f, 1.0f };
    ColorBlend cb = new ColorBlend();
    cb.Colors = rainbowColors;
    cb.Positions = rainbowPos;
    rb.InterpolationColors = cb; 

    e.Graphics.FillRectangle(rb, r);
    rb.Dispose();

}
//--------------------------------------------------------------------------------
#endregion
//################################################################################
}
}
