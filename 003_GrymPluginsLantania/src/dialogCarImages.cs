/*
 * A modal picker for car icons. The constructor reads every CarImage record from the given
 * database and lays them out as 32x32 thumbnails in the panel, filling each column top to bottom
 * before moving right. Hovering over a thumbnail enlarges it. A click selects it with a border,
 * and a second click on the same thumbnail or a double-click closes the dialog with OK. Callers
 * read the chosen box from _selectedPb, whose Tag holds the record id.
 */
using gpsDatabase;
using NortaTro;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace GrymPluginsLantania
{
    public partial class dialogCarImages : Form
    {
        /// <summary>
        /// Public so the caller can read the result after ShowDialog; it stays null if nothing was
        /// clicked.
        /// </summary>
        public PictureBox _selectedPb = null;
        PictureBox _focusedPb = null;

        public dialogCarImages()
        {
            InitializeComponent();
        }
        public dialogCarImages(CWebLantania wdb)
        {
            InitializeComponent();

            var cis = wdb.CarImage.GetAll();

            // Sets how many 36-pixel cells fit in one column. With the designer height of 440:
            // (440 - 10) / 36 = 11 rows.
            int rows = (panel1.Height - 10) / 36;
            var count_rows = 0;
            var count_cols = 0;
            foreach (var ci in cis)
            {
                var pictureBox = new PictureBox();
                // Each cell is 36 px, a 32 px image plus a 4 px gap. With 11 rows, the 12th image
                // wraps to column 1 at (38, 2).
                pictureBox.Location = new Point(2 + count_cols * 36, 2 + count_rows * 36);
                pictureBox.Size = new Size(32, 32);
                pictureBox.Image = Image.FromStream(new MemoryStream(ci.Image));
                pictureBox.MouseEnter += pictureBox1_MouseEnter;
                pictureBox.MouseClick += pb_MouseClick;
                pictureBox.MouseDoubleClick += pictureBox1_MouseDoubleClick;
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;

                // Stores the record id so the selected PictureBox can be mapped back to its
                // database row.
                pictureBox.Tag = ci.id;

                panel1.Controls.Add(pictureBox);
                count_rows++;
                if (count_rows >= rows)
                {
                    count_rows = 0;
                    count_cols++;
                }
            }
        }

        /// <summary>
        /// Only one box is enlarged at a time. The previous one returns to 32x32 and its position
        /// is restored.
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            if (_focusedPb != null)
            {
                _focusedPb.Size = new Size(32, 32);

                _focusedPb.Left += 5;
                _focusedPb.Top += 5;
            }
            _focusedPb = (PictureBox)sender;

            // Grows from 32 to 42 px. The shift of 5 up and left keeps the box centred on its old
            // position, 5 px on each side.
            _focusedPb.Size = new Size(42, 42);
            
            _focusedPb.Left -= 5;
            _focusedPb.Top -= 5;
        }

        private void pb_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the box that is already selected confirms it, with the same effect as a
            // double-click.
            if (_selectedPb == (PictureBox)sender)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            if (_selectedPb != null)
            {
                _selectedPb.BorderStyle = BorderStyle.None;
            }
            _selectedPb = (PictureBox)sender;
            _selectedPb.BorderStyle = BorderStyle.FixedSingle;
        }

        private void pictureBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_selectedPb == null)
            {
                MessageBox.Show("Выберите картинку!");

                // btnOk has DialogResult OK in the designer. Resetting it to None keeps the form
                // open when nothing is selected.
                this.DialogResult = DialogResult.None;
            }
        }
    }
}
