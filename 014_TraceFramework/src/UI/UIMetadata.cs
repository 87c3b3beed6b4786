using System;
using System.Collections.Generic;

namespace TraceFramework.UI
{
    /// <summary>
    /// 标记可跟踪的控件类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TraceControlAttribute : Attribute
    {
    }

    public interface IUIMetadataProvider
    {
        UIMetadata GetMetadata();
    }

    /// <summary>
    /// 所有打开窗体的界面元数据
    /// </summary>
    public class UIMetadata
    {
        public List<FormMetadata> Forms { get; set; } = new List<FormMetadata>();
    }

    public class FormMetadata
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string ClassName { get; set; }
        public byte[] Screenshot { get; set; }
        public List<ControlMetaData> Controls { get; set; } = new List<ControlMetaData>();
    }

    public class ControlMetaData
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string ClassName { get; set; }
        public List<string> EventNames { get; set; }
        public string ViewPath { get; set; }
        public double Width { get; set; }
        public double Hight { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
    }

    /// <summary>
    /// 遍历控件树时传给子控件的路径和相对窗体的坐标
    /// </summary>
    class MetadataCache
    {
        public string Path { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
    }
}
