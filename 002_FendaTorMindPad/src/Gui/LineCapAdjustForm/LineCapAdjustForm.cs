/*
 * Dialog for tuning custom line caps. A combo box picks a LinkCapStyle, the PropertyGrid edits
 * that style's parameter object inside CapOptions, and the preview panel redraws ten sample lines
 * with the chosen cap whenever the style, a grid value or the panel size changes. The File menu
 * loads and saves CapOptions as XML through XmlSerializer, and FileName records where saves go.
 * The constructor creates default settings before it fills the combo box and the grid.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Utils.LineCapSettings;
namespace FendaTor {
namespace MindPad {
namespace Gui {
namespace LineCapAdjustForm {
/// <summary>
/// Summary description for LineCapAdjustForm.
/// </summary>
public partial class LineCapAdjustForm : System.Windows.Forms.Form {
    private System.ComponentModel.Container components;
    private System.Windows.Forms.PropertyGrid grid;
    private System.Windows.Forms.Splitter Splitter1;
    private System.Windows.Forms.Panel pnlPreview;
    private System.Windows.Forms.MainMenu MainMenu1;
    private System.Windows.Forms.MenuItem MenuItem1;
    private System.Windows.Forms.MenuItem MenuItem4;
    private System.Windows.Forms.MenuItem MenuItem3;
    private System.Windows.Forms.MenuItem MenuItem5;
    private System.Windows.Forms.MenuItem MenuItem6;
    private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
    private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
    private System.Windows.Forms.ComboBox cbCapStyle;
    /// <summary>
    /// The grid edits sub-objects of this instance and Save serializes it whole, while LoadData and
    /// LoadDefaults replace it with a new object.
    /// </summary>
    internal FendaTor.MindPad.Utils.LineCapSettings.CapSettings CapOptions;
    /// <summary>
    /// Target of Save; while it is null or empty, Save first asks for a name.
    /// </summary>
    internal string FileName;
    /// <summary>
    /// Chooses both the cap drawn in the preview and the parameter object that ShowUpProp puts on
    /// the grid; it is set from the combo box.
    /// </summary>
    internal FendaTor.MindPad.DataModel.Core.LinkCapStyle TestCapStyle;
    #region Windows Forms Designer generated code
    void InitializeComponent() {
        System.Resources.ResourceManager resources =
                                          new System.Resources.ResourceManager(
                                              typeof(LineCapAdjustForm));
        this.grid = new System.Windows.Forms.PropertyGrid();
        this.Splitter1 = new System.Windows.Forms.Splitter();
        this.pnlPreview = new System.Windows.Forms.Panel();
        this.MainMenu1 = new System.Windows.Forms.MainMenu();
        this.MenuItem1 = new System.Windows.Forms.MenuItem();
        this.MenuItem4 = new System.Windows.Forms.MenuItem();
        this.MenuItem6 = new System.Windows.Forms.MenuItem();
        this.MenuItem3 = new System.Windows.Forms.MenuItem();
        this.MenuItem5 = new System.Windows.Forms.MenuItem();
        this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.cbCapStyle = new System.Windows.Forms.ComboBox();
        this.SuspendLayout();
        this.grid.CommandsVisibleIfAvailable = true;
        this.grid.Dock = System.Windows.Forms.DockStyle.Right;
        this.grid.LargeButtons = false;
        this.grid.LineColor = System.Drawing.SystemColors.ScrollBar;
        this.grid.Location = new System.Drawing.Point(272, 0);
        this.grid.Name = "grid";
        this.grid.Size = new System.Drawing.Size(184, 339);
        this.grid.TabIndex = 0;
        this.grid.Text = "PropertyGrid";
        this.grid.ViewBackColor = System.Drawing.SystemColors.Window;
        this.grid.ViewForeColor = System.Drawing.SystemColors.WindowText;
        this.grid.PropertyValueChanged +=
            new System.Windows.Forms.PropertyValueChangedEventHandler(
             this.grid_PropertyValueChanged);
        this.Splitter1.Dock = System.Windows.Forms.DockStyle.Right;
        this.Splitter1.Location = new System.Drawing.Point(269, 0);
        this.Splitter1.Name = "Splitter1";
        this.Splitter1.Size = new System.Drawing.Size(3, 339);
        this.Splitter1.TabIndex = 1;
        this.Splitter1.TabStop = false;
        this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlPreview.Location = new System.Drawing.Point(0, 21);
        this.pnlPreview.Name = "pnlPreview";
        this.pnlPreview.Size = new System.Drawing.Size(269, 318);
        this.pnlPreview.TabIndex = 2;
        this.pnlPreview.SizeChanged +=
            new System.EventHandler(this.pnlPreview_SizeChanged);
        this.pnlPreview.Paint +=
          new PaintEventHandler(this.pnlPreview_Paint);
        this.MainMenu1.MenuItems.AddRange(
            new System.Windows.Forms.MenuItem[] {
                this.MenuItem1});
        this.MenuItem1.Index = 0;
        this.MenuItem1.MenuItems.AddRange(
            new System.Windows.Forms.MenuItem[] {
                this.MenuItem4,
                this.MenuItem6,
                this.MenuItem3,
                this.MenuItem5});
        this.MenuItem1.Text = "&File";
        this.MenuItem4.Index = 0;
        this.MenuItem4.Text = "&Open...";
        this.MenuItem4.Click +=
          new System.EventHandler(this.MenuItem4_Click);
        this.MenuItem6.Index = 1;
        this.MenuItem6.Text = "&Save";
        this.MenuItem6.Click +=
          new System.EventHandler(this.MenuItem6_Click);
        this.MenuItem3.Index = 2;
        this.MenuItem3.Text = "-";
        this.MenuItem5.Index = 3;
        this.MenuItem5.Text = "E&xit";
        this.MenuItem5.Click +=
            new System.EventHandler(this.MenuItem5_Click);
        this.SaveFileDialog1.FileName = "ArrowCapOptions.dat";
        this.SaveFileDialog1.Filter = 
         "Arrow cap data (*.dat)|*.dat|All files (*.*)|*.*";
        this.OpenFileDialog1.FileName = "ArrowCapOptions.dat";
        this.OpenFileDialog1.Filter = 
         "Arrow cap data (*.dat)|*.dat|All files (*.*)|*.*";
        this.cbCapStyle.Dock = System.Windows.Forms.DockStyle.Top;
        this.cbCapStyle.DropDownStyle = 
          System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbCapStyle.Location = new System.Drawing.Point(0, 0);
        this.cbCapStyle.Name = "cbCapStyle";
        this.cbCapStyle.Size = new System.Drawing.Size(269, 21);
        this.cbCapStyle.TabIndex = 3;
        this.cbCapStyle.SelectedIndexChanged +=
            new System.EventHandler(this.cbCapStyle_SelectedIndexChanged);
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        this.ClientSize = new System.Drawing.Size(456, 339);
        this.Controls.Add(this.pnlPreview);
        this.Controls.Add(this.cbCapStyle);
        this.Controls.Add(this.Splitter1);
        this.Controls.Add(this.grid);
        this.Font = new System.Drawing.Font("Tahoma",
                                            8.25F,
                                            System.Drawing.FontStyle.Regular,
                                            System.Drawing.GraphicsUnit.Point,
                                            ((System.Byte)(204)));
        this.Icon =
         ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Menu = this.MainMenu1;
        this.Name = "LineCapAdjustForm";
        this.Text = "Line cap adjust";
        this.ResumeLayout(false);
    }
    #endregion
    /// <summary>
    /// Draws ten horizontal lines with pen width i from 1 to 10 at y = i * 55, so the third line is
    /// 3 px wide at y 165. Unless the style is NoneCap, each pass builds a cap from CapOptions for
    /// width i and uses it at both ends, then disposes the pen and the cap after drawing.
    /// </summary>
    private void pnlPreview_Paint(object Sender,
                                  PaintEventArgs e) {
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        int i = 1;
        Pen pen;
        do {
            pen = new Pen(Color.Black, i);
            CustomLineCap cap;
            if (TestCapStyle != LinkCapStyle.NoneCap) {
                cap =
                 CapOptions.CreateLineCap(TestCapStyle,
                                          i);
                pen.CustomStartCap = cap;
                pen.CustomEndCap = cap;
            }
            else
                cap = null;
            e.Graphics.DrawLine(pen,
                                1,
                                i * 55,
                                this.pnlPreview.Width -
                                 1,
                                i * 55);
            pen.Dispose();
            if (cap != null)
                cap.Dispose();
            i += 1;
        }
        while (i != 11);
        pen.Dispose();
    }
    private void pnlPreview_SizeChanged(object Sender,
                                        EventArgs e) {
        this.pnlPreview.Invalidate();
    }
    /// <summary>
    /// The grid edits objects inside CapOptions, so the preview repaints to show caps built from
    /// the new values.
    /// </summary>
    private void grid_PropertyValueChanged(object s,
                                           PropertyValueChangedEventArgs e) {
        this.pnlPreview.Invalidate();
    }
    private void MenuItem5_Click(object Sender,
                                 EventArgs e) {
        this.Close();
    }
    private void MenuItem4_Click(object Sender,
                                 EventArgs e) {
        if (this.OpenFileDialog1.ShowDialog() ==
             DialogResult.OK) {
            // Keeps the old reference so the check below can tell whether LoadData replaced
            // CapOptions; when deserializing throws, LoadData shows the message and CapOptions
            // keeps its old object.
            CapSettings oldOptions = CapOptions;
            this.LoadData(this.OpenFileDialog1.FileName);
            // Later saves go to this file without asking for a name, once it has loaded.
            if (CapOptions != oldOptions)
                FileName = this.OpenFileDialog1.FileName;
            this.pnlPreview.Invalidate();
            // Until ShowUpProp runs, the grid still shows a parameter object of the previous
            // CapOptions, so it has to reselect from the loaded one.
            ShowUpProp();
        }
    }
    private void MenuItem6_Click(object Sender,
                                 EventArgs e) {
        // Only a save with no known file asks for a name; the chosen name is kept for later saves.
        if (string.IsNullOrEmpty(FileName)) {
            if (this.SaveFileDialog1.ShowDialog() !=
                 DialogResult.OK)
                return;
            FileName = this.SaveFileDialog1.FileName;
        }
        SaveData();
    }
    protected override void Dispose(bool Disposing) {
        if (Disposing && components != null)
            components.Dispose();
        base.Dispose(Disposing);
    }
    internal void BuildLineCapsBox() {
        int i;
        // Enum.GetValues returns a LinkCapStyle array at run time, so the as cast succeeds. The
        // combo box keeps the boxed enum values, which cbCapStyle_SelectedIndexChanged casts back.
        FendaTor.MindPad.DataModel.Core.LinkCapStyle[] Vals =
         (System.Enum.GetValues(
           typeof(FendaTor.MindPad.DataModel.Core.LinkCapStyle))) as
                                                        FendaTor.MindPad.DataModel.Core.LinkCapStyle
                                                         [] ;
        for (i = 0; i < Vals.Length; i++)
            this.cbCapStyle.Items.Add(Vals[i]);
    }
    internal void SaveData() {
        // FileMode.Create replaces any existing file content, and finally closes the stream even
        // when Serialize throws.
        FileStream aStream =
         new FileStream(FileName,
                        FileMode.Create);
        System.Xml.Serialization.XmlSerializer x;
        try {
            x =
             new XmlSerializer(
              typeof(CapSettings));
            x.Serialize(aStream, CapOptions);
        }
        catch (Exception e) {
            gShowError(e.Message);
        }
        finally {
            aStream.Close();
        }
    }
    internal void LoadData([In] string FileName) {
        FileStream aStream =
         new FileStream(FileName,
                        FileMode.Open);
        XmlSerializer x;
        // Exceptions thrown while reading the XML go to a message box instead of propagating, and
        // CapOptions is assigned only when Deserialize returns.
        try {
            x =
             new XmlSerializer(
              typeof(CapSettings));
            CapOptions =
             (x.Deserialize(aStream)) as CapSettings;
        }
        catch (Exception e) {
            gShowError(e.Message);
        }
        finally {
            aStream.Close();
        }
    }
    internal void gShowError([In] string Mess) {
        MessageBox.Show(Mess,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
    }
    internal void ShowUpProp() {
        // Points the grid at the parameter object for the current style and clears it for NoneCap;
        // a style not listed here leaves the grid on its previous object.
        switch (TestCapStyle) {
            case FendaTor.MindPad.DataModel.Core.LinkCapStyle.NoneCap:
                this.grid.SelectedObject = null;
                break;
            case FendaTor.MindPad.DataModel.Core.LinkCapStyle.PointCap:
                this.grid.SelectedObject = CapOptions.PointCapParams;
                break;
            case FendaTor.MindPad.DataModel.Core.LinkCapStyle.DiamondCap:
                this.grid.SelectedObject = CapOptions.DiamondCapParams;
                break;
            case FendaTor.MindPad.DataModel.Core.LinkCapStyle.ArrowCap:
                this.grid.SelectedObject = CapOptions.ArrowCapParams;
                break;
            case FendaTor.MindPad.DataModel.Core.LinkCapStyle.FilledArrowCap:
                this.grid.SelectedObject = CapOptions.FilledArrowCapParams;
                break;
        }
    }
    internal void LoadDefaults() {
        CapOptions =
         new CapSettings(10);
    }
    public LineCapAdjustForm() {
        this.InitializeComponent();
        // LoadDefaults has to run before ShowUpProp, which reads CapOptions. Setting SelectedIndex
        // last raises SelectedIndexChanged, which takes TestCapStyle from the first enum value and
        // refreshes the preview and the grid.
        LoadDefaults();
        BuildLineCapsBox();
        ShowUpProp();
        this.cbCapStyle.SelectedIndex = 0;
    }
    private void cbCapStyle_SelectedIndexChanged(object Sender,
                                                 EventArgs e) {
        // With no selected item, TestCapStyle keeps its value, but the grid is still refreshed.
        if (this.cbCapStyle.SelectedItem != null) {
            TestCapStyle = (LinkCapStyle)this.cbCapStyle.SelectedItem;
            this.pnlPreview.Invalidate();
        }
        ShowUpProp();
    }
}
}
}
}
}
