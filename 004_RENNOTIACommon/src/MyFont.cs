using System.Drawing;

namespace RENNOTIA.Common
{
	/// <summary>
	/// Shared SimSun fonts at 12 pixels, independent of screen DPI. Each property returns the same
	/// static instance to every caller, so callers must not dispose it.
	/// </summary>
	public class MyFont
	{
		public MyFont()
		{
		}

		/// <summary>
		/// 删除线路径物料字体
		/// </summary>
		private static Font strike = new Font("SimSun", 12, FontStyle.Strikeout, GraphicsUnit.Pixel);

		/// <summary>
		/// Regular物料字体
		/// </summary>
		private static Font regular = new Font("SimSun", 12, FontStyle.Regular, GraphicsUnit.Pixel);

		/// <summary>
		/// Italic路径字体
		/// </summary>
		private static Font italic = new Font("SimSun", 12, FontStyle.Italic, GraphicsUnit.Pixel);

		/// <summary>
		/// Bold路径字体
		/// </summary>
		private static Font bold = new Font("SimSun", 12, FontStyle.Bold, GraphicsUnit.Pixel);

		//////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// 删除线字体
		/// </summary>
		public static Font Strike
		{
			get { return strike; }
		}

		/// <summary>
		/// 普通字体
		/// </summary>
		public static Font Regular
		{
			get { return regular; }
		}

		/// <summary>
		/// 斜体字体
		/// </summary>
		public static Font Italic
		{
			get { return italic; }
		}

		/// <summary>
		/// 粗体字体
		/// </summary>
		public static Font Bold
		{
			get { return bold; }
		}
	}
}
