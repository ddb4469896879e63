using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// 属性项基类
    /// </summary>
    public abstract class AttributeBase : UserControl
    {
        /// <summary>
        /// 设定是修改，还是单纯浏览，还是添加
        /// </summary>
        public PropertyWindowMode propertyMode = PropertyWindowMode.SingleObjectView;
        #region 属性

        /// <summary>
        /// 用于装载传进来的ADProperties参数
        /// </summary>
        protected ADPropertyParameters AttrPar;
        #endregion

        #region 方法
        /// <summary>
        /// 装载属性
        /// </summary>
        /// <param name="attr"></param>
        public abstract void LoadAttribute(ADPropertyParameters attr);
        /// <summary>
        /// 获取系统属性，一般情况下，应该返回一个完整的名值对
        /// </summary>
        /// <returns></returns>
        public abstract KeyValuePair<string, object> GetAttribute();
        /// <summary>
        /// 获取临时的属性，一般用于展示时更新其他控件
        /// </summary>
        /// <returns></returns>
        public abstract ADPropertyParameters GetAttributeAsTemp();
        /// <summary>
        /// 判断是否需要进行属性的提交更新，如果需要提交，则在点击OK或Apply之后直接
        /// 调用Update，否则不更新
        /// </summary>
        /// <returns></returns>
        public abstract bool NeedUpdate();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        protected AttributeBase()
        {
        }

        #region 以下是系统生成的代码

        /// <summary>
        /// 初始化组件。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AttributeBase
            // 
            this.Name = "AttributeBase";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
