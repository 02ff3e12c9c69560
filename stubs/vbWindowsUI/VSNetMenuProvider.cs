// Stand-in for the vbWindowsUI library's VSNetMenuProvider, written from its callers in 002 (the
// three big forms): measures and paints owner-drawn MenuItems with their image from ImageList.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace vbWindowsUI
{
  public class VSNetMenuProvider : Component
  {
    private const int ImageWidth = 24;
    private readonly Hashtable imageIndexes = new Hashtable();


    public VSNetMenuProvider(IContainer container) { container.Add(this); }

    public ImageList ImageList { get; set; }

    public void SetImageIndex(MenuItem item, int index)
    {
      if (!imageIndexes.ContainsKey(item))
      {
        item.MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
        item.DrawItem += new DrawItemEventHandler(OnDrawItem);
      }
      imageIndexes[item] = index;
    }

    private static bool IsTopLevel(MenuItem item) { return item.Parent is MainMenu; }

    private static string ShortcutText(MenuItem item)
    {
      if (!item.ShowShortcut || item.Shortcut == Shortcut.None) return "";
      return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut);
    }

    private static StringFormat Format(bool showPrefix)
    {
      StringFormat sf = new StringFormat();
      sf.HotkeyPrefix = showPrefix ? HotkeyPrefix.Show : HotkeyPrefix.Hide;
      sf.LineAlignment = StringAlignment.Center;
      return sf;
    }

    private void OnMeasureItem(object sender, MeasureItemEventArgs e)
    {
      MenuItem item = (MenuItem)sender;
      Font font = SystemInformation.MenuFont;
      if (item.Text == "-")
      {
        e.ItemHeight = 5;
        e.ItemWidth = 10;
        return;
      }
      using (StringFormat sf = Format(true))
      {
        SizeF text = e.Graphics.MeasureString(item.Text, font, PointF.Empty, sf);
        if (IsTopLevel(item))
        {
          e.ItemWidth = (int)Math.Ceiling(text.Width) + 12;
          e.ItemHeight = SystemInformation.MenuHeight;
          return;
        }
        SizeF shortcut = e.Graphics.MeasureString(ShortcutText(item), font);
        e.ItemWidth = ImageWidth + 8 + (int)Math.Ceiling(text.Width + shortcut.Width) + 24;
        e.ItemHeight = Math.Max(22, font.Height + 6);
      }
    }

    private void OnDrawItem(object sender, DrawItemEventArgs e)
    {
      MenuItem item = (MenuItem)sender;
      if (!item.Visible) return; // Mono asks hidden items to draw too, over a visible one
      Graphics g = e.Graphics;
      Rectangle r = e.Bounds;
      bool selected = (e.State & DrawItemState.Selected) != 0 || (e.State & DrawItemState.HotLight) != 0;
      Font font = e.Font ?? SystemInformation.MenuFont;
      Color textColor = !item.Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.MenuText;

      if (IsTopLevel(item))
      {
        g.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Menu, r);
        using (StringFormat sf = Format((e.State & DrawItemState.NoAccelerator) == 0))
        using (Brush b = new SolidBrush(textColor))
        {
          sf.Alignment = StringAlignment.Center;
          g.DrawString(item.Text, font, b, r, sf);
        }
        return;
      }

      g.FillRectangle(SystemBrushes.Menu, r);
      g.FillRectangle(SystemBrushes.ControlLight, r.Left, r.Top, ImageWidth, r.Height);
      if (item.Text == "-")
      {
        int y = r.Top + r.Height / 2;
        g.DrawLine(SystemPens.ControlDark, r.Left + ImageWidth + 4, y, r.Right - 2, y);
        return;
      }
      if (selected && item.Enabled)
        g.FillRectangle(SystemBrushes.Highlight, r);

      Rectangle box = new Rectangle(r.Left + 2, r.Top + (r.Height - 20) / 2, 20, 20);
      int index = imageIndexes[item] is int ? (int)imageIndexes[item] : -1;
      bool hasImage = ImageList != null && index >= 0 && index < ImageList.Images.Count;
      if (item.Checked)
      {
        if (hasImage)
          g.DrawRectangle(SystemPens.Highlight, box.Left, box.Top, box.Width - 1, box.Height - 1);
        else
        {
          Rectangle mark = new Rectangle(box.Left + 3, box.Top + 3, 14, 14);
          using (Bitmap glyph = new Bitmap(mark.Width, mark.Height))
          {
            using (Graphics gg = Graphics.FromImage(glyph))
              ControlPaint.DrawMenuGlyph(gg, new Rectangle(0, 0, mark.Width, mark.Height),
                item.RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark, textColor, Color.Transparent);
            g.DrawImage(glyph, mark);
          }
        }
      }
      if (hasImage)
      {
        Image img = ImageList.Images[index];
        int x = box.Left + (box.Width - img.Width) / 2, y = box.Top + (box.Height - img.Height) / 2;
        if (item.Enabled)
          g.DrawImage(img, x, y, img.Width, img.Height);
        else
          ControlPaint.DrawImageDisabled(g, img, x, y, SystemColors.Menu);
      }

      Rectangle textRect = new Rectangle(r.Left + ImageWidth + 6, r.Top, r.Width - ImageWidth - 14, r.Height);
      using (StringFormat sf = Format((e.State & DrawItemState.NoAccelerator) == 0))
      using (Brush b = new SolidBrush(textColor))
      {
        g.DrawString(item.Text, font, b, textRect, sf);
        sf.Alignment = StringAlignment.Far;
        g.DrawString(ShortcutText(item), font, b, textRect, sf);
      }
    }
  }
}
