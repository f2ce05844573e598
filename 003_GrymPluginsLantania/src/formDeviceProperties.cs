using NortaTro;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GrymPluginsLantania
{
    /// <summary>
    /// Vehicle properties dialog: tree label, track colour, width and transparency, car image. The
    /// fields are written to ud and ud.Device on OK only; the caller saves them.
    /// </summary>
    public partial class formDeviceProperties : Form
    {
        UserDevice _ud;
        int _carImageId;

        public formDeviceProperties(UserDevice ud)
        {
            InitializeComponent();
            _ud = ud;

            tbComment.Text = ud.Device.Comment;
            // TrackColor holds six hex digits RRGGBB, TrackTransparency two hex digits of alpha.
            btnTrackColor.BackColor = ColorTranslator.FromHtml("#" + ud.TrackColor);
            nudTrackThickness.Value = ud.TrackThickness;
            nudTrackTransparency.Value = Convert.ToInt32(ud.TrackTransparency, 16);

            _carImageId = ud.CarImageId;
            CarImage ci = ud.CarImage;
            if (ci != null && ci.Image != null)
            {
                pbCarImage.Image = Image.FromStream(new MemoryStream(ci.Image));
            }
        }

        private void btnTrackColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = btnTrackColor.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                btnTrackColor.BackColor = colorDialog1.Color;
            }
        }

        private void btnCarImage_Click(object sender, EventArgs e)
        {
            dialogCarImages dlg = new dialogCarImages(LantaniaPlugin.pHeadHandler.wdb);
            if (dlg.ShowDialog() == DialogResult.OK && dlg._selectedPb != null)
            {
                // The chosen record id is in the Tag of the selected icon.
                _carImageId = (int)dlg._selectedPb.Tag;
                pbCarImage.Image = dlg._selectedPb.Image;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Color c = btnTrackColor.BackColor;
            _ud.Device.Comment = tbComment.Text;
            _ud.TrackColor = c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
            _ud.TrackThickness = (int)nudTrackThickness.Value;
            _ud.TrackTransparency = ((int)nudTrackTransparency.Value).ToString("x2");
            _ud.CarImageId = _carImageId;
        }
    }
}
