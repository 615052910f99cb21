/*
 * Asks for a school name and a password in a fixed dialog. OK or Cancel closes it with that
 * DialogResult, and the caller then reads school and pass.
 */
using System.Windows.Forms;

namespace CalleTia
{
    /// <summary>
    /// 学校名とパスワードを入力するダイアログです。
    /// </summary>
    public class frmPass : Form
    {
        TextBox _TxtSchool = new TextBox();//学校名
        TextBox _TxtPass = new TextBox();//パスワード

        /// <summary>
        /// クラス"frmPass"のコンストラクタです
        /// </summary>
        public frmPass()
        {
            Text = "パスワード";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(260, 110);

            Label lblSchool = new Label();
            lblSchool.Text = "学校名";
            lblSchool.SetBounds(10, 13, 80, 20);
            // The text boxes and the OK button carry names so that code walking the controls can
            // find them by Name, as the Dialogs helper does when it fills this form in.
            _TxtSchool.Name = "txtSchool";
            _TxtSchool.SetBounds(95, 10, 155, 20);

            Label lblPass = new Label();
            lblPass.Text = "パスワード";
            lblPass.SetBounds(10, 43, 80, 20);
            _TxtPass.Name = "txtPass";
            // Each typed character shows as an asterisk, while Text still returns what was typed.
            _TxtPass.PasswordChar = '*';
            _TxtPass.SetBounds(95, 40, 155, 20);

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            // With DialogResult set on a button, a click closes the modal dialog with that result,
            // and no Click handler is needed.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(95, 75, 75, 25);

            Button btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "キャンセル";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(175, 75, 75, 25);

            Controls.AddRange(new Control[] { lblSchool, _TxtSchool, lblPass, _TxtPass, btnOK, btnCancel });
            // Enter presses OK and Escape presses Cancel, so the dialog can be answered from the
            // keyboard.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
        /// <summary>
        /// 入力された学校名
        /// </summary>
        public string school
        {
            get { return _TxtSchool.Text; }
        }
        /// <summary>
        /// 入力されたパスワード
        /// </summary>
        public string pass
        {
            get { return _TxtPass.Text; }
        }
    }
}
