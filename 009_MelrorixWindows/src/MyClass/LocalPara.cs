/*
 * Holds a snapshot of the local machine and runtime as strings and renders it as CRLF-separated
 * key=value lines. ToString writes one FrameworkVersion line per array entry and one HardDisk line
 * per disk. It skips either block when its collection is null. Every other property is written
 * even when null, giving an empty value after the equals sign.
 */
using System.Collections.Generic;
using System.Text;

namespace Melrorix.Windows.MyClass
{
	public class LocalPara
	{
		//当前版本
		public string Version { get; set; }
		//当前支持的.net版本
		public string[] FrameworkVersion { get; set; }
		//系统类型
		public string SystemName { get; set; }
		//系统位数
		public string SystemBit { get; set; }
		//机器名称
		public string MachineName { get; set; }
		//系统内存
		public string MachineMemory { get; set; }
		//网卡Mac地址
		public string MacAddress { get; set; }
		//CPU型号
		public string CPUModel { get; set; }
		//硬盘集合
		public List<HardDisk> HardDisks { get; set; }
		//当前时间
		public string LoaclDatetime { get; set; }
		//当前屏幕分辨率
		public string ScreenResolution { get; set; }


		/// <summary>
		/// Output order differs from declaration order: ScreenResolution follows the framework
		/// versions, and MacAddress and LoaclDatetime come last.
		/// </summary>
		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append("Version=" + this.Version + "\r\n");
			if (this.FrameworkVersion != null)
			{
				foreach (var item in FrameworkVersion)
				{
					builder.Append("FrameworkVersion=" + item + "\r\n");
				}

			}
			builder.Append("ScreenResolution=" + this.ScreenResolution + "\r\n");
			builder.Append("SystemName=" + this.SystemName + "\r\n");
			builder.Append("SystemBit=" + this.SystemBit + "\r\n");
			builder.Append("MachineMemory=" + this.MachineMemory + "\r\n");
			builder.Append("CPUModel=" + this.CPUModel + "\r\n");
			builder.Append("MachineName=" + this.MachineName + "\r\n");
            if (this.HardDisks != null)
            {
                foreach (var item in HardDisks)
                {
                    // Each disk line nests its own label, giving for example
                    // HardDisk=HardDisk={Version=...,Size=...,Speed=...}.
                    builder.Append("HardDisk=" + item.ToString() + "\r\n");
                }
            }
			
			builder.Append("MacAddress=" + this.MacAddress + "\r\n");
			builder.Append("LoaclDatetime=" + this.LoaclDatetime + "\r\n");

			return builder.ToString();
		}


		#region 硬盘相关
		public class HardDisk
		{

			//版本
			public string DiskVersion { get; set; }
			//当前大小
			public string DiskSize { get; set; }
			//当前转速
			public string DiskSpeed { get; set; }

			public override string ToString()
			{
				return "HardDisk={Version=" + DiskVersion + ",Size=" + DiskSize + ",Speed=" + DiskSpeed + "}";
			}
		}
		#endregion
	}
}
