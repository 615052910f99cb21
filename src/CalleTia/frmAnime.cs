/*
 * A fixed tool window with no control box shows a file name above a bar that runs from 0 to 100.
 * The caller sets position as the work goes on.
 */
using System.Windows.Forms;

namespace CalleTia
{
    /// <summary>
    /// ファイルの読込中に、ファイル名と進み具合を表示するフォームです。
    /// </summary>
    public class frmAnime : Form
    {
        ProgressBar _Bar = new ProgressBar();//進み具合(0～100)

        /// <summary>
        /// クラス"frmAnime"のコンストラクタです
        /// </summary>
        /// <param name="myOpen">true -> 読込中、false -> 保存中</param>
        /// <param name="myFileName">処理中のファイル名</param>
        public frmAnime(bool myOpen, string myFileName)
        {
            Text = myOpen ? "読込中" : "保存中";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 70);

            Label lblFile = new Label();
            lblFile.Text = myFileName;
            // A long file name is cut off with an ellipsis inside the 300-pixel label.
            lblFile.AutoEllipsis = true;
            lblFile.SetBounds(10, 10, 300, 20);
            _Bar.SetBounds(10, 35, 300, 20);
            _Bar.Minimum = 0;
            _Bar.Maximum = 100;

            Controls.AddRange(new Control[] { lblFile, _Bar });
        }
        /// <summary>
        /// 進み具合(0～100)
        /// </summary>
        public int position
        {
            get { return _Bar.Value; }
            set
            {
                // ProgressBar throws ArgumentOutOfRangeException for a value outside 0 to 100.
                _Bar.Value = value;
                // Refresh repaints the bar at once, so progress shows while the caller's loop is
                // still running.
                _Bar.Refresh();
            }
        }
    }
}
