/*
 * Paints a tab-bar background strip: a colored band along the bottom, a flat light fill, top and
 * lower rule lines, and optional left and right borders. Only BottomColor and DrawBorder are
 * configurable. Painting errors are caught and logged as warnings instead of propagating.
 */
using RENNOTIA.Log;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Melrorix.MyControl.MyControl
{
	public class TabControlBarBackGround : Control
	{
		private int bottomPadding;
		private Color _bottomColor = Color.FromArgb(217, 231, 242);
		private bool _drawBorder = true;
		public TabControlBarBackGround()
		{
			// ResizeRedraw repaints the whole control on any resize, and double buffering avoids
			// flicker.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.Opaque, false);
		}
		[System.ComponentModel.DefaultValue(typeof(Color), "217, 231, 242")]
		public Color BottomColor
		{
			get
			{
				return this._bottomColor;
			}
			set
			{
				this._bottomColor = value;
			}
		}
		public bool DrawBorder
		{
			get
			{
				return this._drawBorder;
			}
			set
			{
				this._drawBorder = value;
			}
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				base.OnPaint(pe);
				using (SolidBrush solidBrush = new SolidBrush(this._bottomColor))
				{
					// The band starts 4 pixels above the bottom; its height argument overshoots
					// and is clipped, so with Height 30 it covers rows 26–29.
					pe.Graphics.FillRectangle(solidBrush, 0, base.Height - 4, base.Width, base.Height - 1);
				}
				// For a height of 6 or less this rectangle has no positive height, the brush
				// constructor throws, and the catch block logs it.
				LinearGradientBrush linearGradientBrush = new LinearGradientBrush(new Rectangle(0, 1, base.Width, base.Height - 6), Color.Red, Color.Red, LinearGradientMode.Vertical);
				ColorBlend colorBlend = new ColorBlend();
				// All three stops share one color, so the gradient renders as a flat fill.
				colorBlend.Colors = new Color[]
				{
					ColorTranslator.FromHtml("#f2faff"),
					ColorTranslator.FromHtml("#f2faff"),
					ColorTranslator.FromHtml("#f2faff")
				};
				colorBlend.Positions = new float[]
				{
					0f,
					0.6f,
					1f
				};
				linearGradientBrush.InterpolationColors = colorBlend;
				pe.Graphics.FillRectangle(linearGradientBrush, new Rectangle(0, 1, base.Width, base.Height - this.bottomPadding));
				linearGradientBrush.Dispose();
				using (Pen pen = new Pen(ColorTranslator.FromHtml("#bad4e6")))
				{
					pe.Graphics.DrawLine(pen, 0, 0, base.Width, 0);
					pe.Graphics.DrawLine(pen, 0, base.Height - this.bottomPadding - 1, base.Width, base.Height - this.bottomPadding - 1);
				}
				if (this._drawBorder)
				{
					using (Pen borderPen = new Pen(Color.FromArgb(154, 177, 193)))
					{
						pe.Graphics.DrawLine(borderPen, 0, 0, 0, base.Height);
						// Drawn at Width - 1 so the right border stays inside the client area.
						pe.Graphics.DrawLine(borderPen, base.Width - 1, 0, base.Width - 1, base.Height - 1);
					}
				}
			}
			catch (Exception e)
			{
				MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", e);
			}
		}
	}
}
