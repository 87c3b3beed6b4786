/*
 * Bindable radio-button descriptions. RadioButton keeps checked, enabled, visible, error, content
 * and name state, and each property raises a change notification when set. EditTabButton extends
 * it with the EditTabItem that the option stands for. It calls the one-argument base constructor
 * and then sets every property itself.
 */
using Caliburn.Micro;
using Melrorix.MyControl.MyControl;
using RENNOTIA.Model;
using System.Windows;

namespace Melrorix.StartUp.Models
{
    public class EditTabButton : RadioButton
    {
        /// <summary>整合页面名称</summary>
        private EditTabItem tabItem;
        /// <summary>整合页面名称</summary>
        public EditTabItem TabItem
        {
            get { return tabItem; }
            set
            {
                tabItem = value;
                NotifyOfPropertyChange(() => TabItem);
            }
        }

        /// <summary>构造函数</summary>
        public EditTabButton(EditTabItem tabItem, string text, bool isChecked = false)
            : base(false)
        {
            TabItem = tabItem;
            // The option's Name is the tab item's ToString() text, while Content carries the
            // separate display text.
            Name = tabItem.ToString();
            Content = text;
            IsChecked = isChecked;
            IsEnabled = true;
            Visibility = Visibility.Visible;
            IsError = false;
        }
    }

    public class RadioButton : PropertyChangedBase
    {
        /// <summary>是否选中</summary>
        private bool isChecked;
        /// <summary>是否能用</summary>
        private bool isEnabled;
        /// <summary>显示状态</summary>
        private Visibility visibility;
        /// <summary>是否错误</summary>
        private bool isError;
        /// <summary>提示信息</summary>
        private string content;
        /// <summary>选项名称</summary>
        private string name;

        /// <summary>是否选中</summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set 
            { 
                // Setting IsChecked changes only this option; nothing in this class unchecks the
                // other options.
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }
        /// <summary>是否能用</summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }
        /// <summary>显示状态</summary>
        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
        }
        /// <summary>提示信息</summary>
        public string Content
        {
            get { return content; }
            set
            {
                content = value;
                NotifyOfPropertyChange(() => Content);
            }
        }
        /// <summary>是否错误</summary>
        public bool IsError
        {
            get { return isError; }
            set
            {
                isError = value;
                NotifyOfPropertyChange(() => IsError);
            }
        }
        /// <summary>选项名称</summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>基本构造函数
        /// <para>Name=Null,Content=Null,IsChecked =isChecked,IsEnabled =false,Visibility = Visibility.Visible,IsError = false</para>
        /// </summary>
        public RadioButton(bool isChecked = false)
        {
            // Visibility ends up Visible without being assigned because Visible is the zero value
            // of the WPF Visibility enum. Since IsEnabled is left false, an option made this way
            // stays disabled until IsEnabled is set.
            IsChecked = isChecked;
        }
        /// <summary>构造函数</summary>
        public RadioButton(string name, string text, bool isChecked = false)
        {
            // Unlike the one-argument form, this sets every property, giving an enabled, visible
            // option with no error.
            Name = name;
            Content = text;
            IsChecked = isChecked;
            IsEnabled = true;
            Visibility = Visibility.Visible;
            IsError = false;
        }
    }
}
