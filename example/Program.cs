using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SkinControl;
using SkinControl.SkinControl.SkinControls.SkinDropDownMenu;
using SkinControl.SkinControl.SkinControls.SkinGlassButton;
using SkinControl.SkinControl.SkinControls.SkinProgreeBar;
using SkinControl.SkinControl.SkinControls.SkinProgressBar;
using SkinControl.SkinControl.SkinControls.SkinSlider;
using SkinControl.SkinControl.SkinControls.SkinTimer;
using SkinControl.SkinControl.SkinControls.SkinTreeView;

namespace SkinControl.Example
{
    /// <summary>
    /// Starts the library: one FormEx holding one of each control. Events handed to the user are
    /// written to standard output.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            FormEx form = new FormEx();
            form.Text = "SkinControl";
            form.Size = new Size(640, 460);
            form.BackColor = Color.WhiteSmoke;
            form.CommandExecuted += delegate { Console.WriteLine("upgrade command"); };

            SkinButton button = new SkinButton();
            button.Text = "OK";
            button.Location = new Point(10, 30);
            button.Click += delegate { Console.WriteLine("SkinButton Click: " + button.Text); };
            SkinButton iconButton = new SkinButton();
            iconButton.Text = "Icon";
            iconButton.Image = Picture(16, 16, Color.Purple);
            iconButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            iconButton.Location = new Point(90, 30);
            iconButton.Click += delegate { Console.WriteLine("SkinButton Click: " + iconButton.Text); };

            SkinCheckBox checkBox = new SkinCheckBox();
            checkBox.Text = "Remember me";
            checkBox.Checked = true;
            checkBox.Bounds = new Rectangle(170, 30, 115, 24);

            SkinStatic label = new SkinStatic();
            label.Text = "Selected";
            label.Checked = true;
            label.Bounds = new Rectangle(290, 30, 140, 24);

            SkinComBox textBox = new SkinComBox();
            textBox.Bounds = new Rectangle(440, 30, 180, 24);

            SkinProgreeeBar progree = new SkinProgreeeBar();
            progree.Title = "40%";
            progree.Bounds = new Rectangle(10, 70, 300, 22);
            progree.SetStaticWidth(40);

            SkinProgressBar progress = new SkinProgressBar();
            progress.UploadTax = 50;
            progress.NoUploadTax = 30;
            progress.UploadingTax = 20;
            progress.UploadTaxColor = Color.SeaGreen;
            progress.NoUploadTaxColor = Color.IndianRed;
            progress.UploadingTaxColor = Color.SteelBlue;
            progress.Bounds = new Rectangle(320, 66, 300, 40);

            SkinSlider slider = new SkinSlider();
            slider.Bounds = new Rectangle(20, 120, 280, 120);
            slider.PGGinfo.Add(new GGInfo { GGImage = Picture(280, 120, Color.Goldenrod), GGUrl = "https://example.com/1" });
            slider.PGGinfo.Add(new GGInfo { GGImage = Picture(280, 120, Color.CadetBlue), GGUrl = "https://example.com/2" });
            slider.PGGinfo.Add(new GGInfo { GGImage = Picture(280, 120, Color.OliveDrab), GGUrl = "https://example.com/3" });
            slider.TimeInterval = 3000;
            slider.start();

            SkinTimer timer = new SkinTimer();
            timer.TaxDate = DateTime.Now.AddDays(3);
            timer.Bounds = new Rectangle(20, 250, 280, 20);
            timer.Start();

            SkinDropDownMenu menu = new SkinDropDownMenu();
            menu.Text = "Menu";
            menu.ItemHeigth = 22;
            menu.Items = new List<SkinDropDownMenuItem>
            {
                new SkinDropDownMenuItem { Text = "Open", Value = "open" },
                new SkinDropDownMenuItem { Text = "Save", Value = "save" },
                new SkinDropDownMenuItem { Text = "Exit", Value = "exit" },
            };
            menu.BackColor = Color.Lavender;
            menu.Bounds = new Rectangle(20, 290, 140, 26);

            SkinTreeView tree = new SkinTreeView();
            tree.TextFont = new Font(FontFamily.GenericSansSerif, 10);
            tree.SecTextFont = new Font(FontFamily.GenericSansSerif, 9);
            tree.TextColor = Color.Black;
            tree.TextHotColor = Color.DarkRed;
            tree.LineColor = Color.Gray;
            tree.LeftPadding = 10;
            tree.Nodes = new List<SkinTreeNode> { Node("Documents", "Letters", "Reports"), Node("Pictures", "Holidays", "Family") };
            tree.Bounds = new Rectangle(330, 120, 290, 300);
            tree.temOnClick += delegate(object sender, EventArgs e) { Console.WriteLine("temOnClick: " + ((SkinTreeNode)sender).Text); };

            form.Controls.AddRange(new Control[] { button, iconButton, checkBox, label, textBox, progree, progress, slider, timer, menu, tree });
            Application.Run(form);
        }

        private static SkinTreeNode Node(string text, params string[] children)
        {
            SkinTreeNode node = new SkinTreeNode { Text = text };
            foreach (string child in children)
            {
                node.Children.Add(new SkinTreeNode { Text = child, Father = node });
            }
            return node;
        }

        private static Image Picture(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }
    }
}
