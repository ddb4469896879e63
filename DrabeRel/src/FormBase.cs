/*
 * A base Windows Forms form that, when loaded, walks its entire control tree and restyles buttons,
 * combo boxes, check boxes and labels into a flat steel-blue and white look, so forms derived from
 * it share that styling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeRel
{
    public class FormBase : Form
    {
        private IContainer components;

        public FormBase()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 所有控件初始化
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Calling the base first raises the Load event, so controls added by Load handlers are
            // already present when the tree is collected below.
            base.OnLoad(e);
            List<Control> list = null;
            list = new List<Control>();                    
            // Collecting recursively reaches controls nested inside panels or group boxes, not
            // just the form's direct children.
            GetAllControl(this, list);
            foreach (Control control in list)
            {
                if (control is Button)
                {
                    (control as Button).FlatStyle = FlatStyle.Flat;
                    (control as Button).BackColor = Color.SteelBlue;
                    control.ForeColor = Color.White;
                    continue;
                }

                if (control is ComboBox)
                {
                    (control as ComboBox).FlatStyle = FlatStyle.Flat;
                    continue;
                }
                // Any other control type keeps its default colours.
                if (control is CheckBox || control is Label)
                    control.ForeColor = Color.SteelBlue;
            }
        }
        //获取窗体下所有控件
        private void GetAllControl(Control parent, List<Control> list)
        {
            foreach (Control child in parent.Controls)
            {
                // Each parent is added before its children, giving a depth-first, pre-order list.
                list.Add(child);
                GetAllControl(child, list);
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose call, not during finalization.
            if (disposing && (components != null))
            {                
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            ClientSize = new Size(284, 262);
            Name = "FormBase";
            Text = "FormBase";
            ResumeLayout(false);
        }
    }
}
