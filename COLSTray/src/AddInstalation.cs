/*
 * Collects a client ID, key number, PIN and, when ShowEmail is set, an administrator e-mail,
 * closing with DialogResult.OK once they pass checks. Every text box's TextChanged handler enables
 * the save button only while the three numeric boxes are non-empty and the mail check passes, and
 * Enter runs the same save path. Saving checks digits, then mail, then, in AddKeyMode, that the
 * key number is not already an installation in the configuration XML.
 */
namespace COLSTray
{
	using System;
	using System.Text;
	using System.Xml;
	using System.Data;
	using System.Windows.Forms;

	public partial class AddInstalation : Form
	{
		private System.Resources.ResourceManager _rm;
		/// <summary>
		/// _rm supplies every message string; AddKeyMode starts false, so the duplicate-key check
		/// stays off unless the caller enables it.
		/// </summary>
		public AddInstalation(System.Resources.ResourceManager rm)
		{
			_rm = rm;
			AddKeyMode = false;
			InitializeComponent();
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// ShowEmail is read at load, so callers must set it before showing the form; hiding
			// the fields also makes ValidateMail pass.
			if ( !ShowEmail )
			{
				AdministratorContactTB.Visible = false;
				AdministratorContactLabel.Visible = false;
			}
		}

		protected override void OnShown( EventArgs e )
		{
			base.OnShown( e );
			if ( ShowEmail )
			{
				ballonTooltip.Show( _rm.GetString( "AdminEmailInfo" ), AdministratorContactTB );
				ballonTooltip.Show( _rm.GetString( "AdminEmailInfo" ), AdministratorContactTB );
			}
		}

		public bool ShowEmail
		{
			get;
			set;
		}

		public string ClientID
		{
			get { return ClientIDTb.Text; }
			set { ClientIDTb.Text = value; }
		}

		public string ClientKeyNum
		{
			get { return ClientKeyNumTb.Text; }
			set { ClientKeyNumTb.Text = value; }
		}

		public string ClientPin
		{
			get { return ClientPinTb.Text; }
			set { ClientPinTb.Text = value; }
		}

		public bool AddKeyMode
		{
			get; set;
		}

		bool isNum( string str )
		{
			// Only ASCII digits pass: "12a" fails, and an empty string returns true.
			for ( int i = 0; i < str.Length; i++ )
				if ( ( str[i] < '0' ) || ( str[i] > '9' ) )
					return false;

			return true;
		}

		private bool ValidateMail()
		{
			if ( !ShowEmail )
				return true;

			return EMailValidator.IsValid( AdministratorContactTB.Text );
		}


		private void uxDodajBtn_Click( object sender, EventArgs e )
		{
			if ( ( !isNum( ClientIDTb.Text ) ) || ( !isNum( ClientKeyNumTb.Text ) ) || ( !isNum( ClientPinTb.Text ) ) )
				MessageBox.Show( this, _rm.GetString( "IncorrectFormatIDPIN" ) );
			else if ( !ValidateMail() )
				MessageBox.Show( this, _rm.GetString( "IncorrectMail" ) );
			else if ( this.AddKeyMode && KeyExists( ClientKeyNumTb.Text ) )
				MessageBox.Show( this, _rm.GetString( "KeyExists" ) );
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		bool KeyExists( string KeyNumber )
		{
			XmlDocument doc = new XmlDocument();
			// A new COM core object is created on each call to read the current configuration.
			Interop.DalnerixMLLib.ICOLSCore colscore = new Interop.DalnerixMLLib.COLSCoreClass();

			string ConfigXml = colscore.ConfigXml.Trim();
			// An empty configuration holds no installations, so no key can clash.
			if ( String.IsNullOrEmpty( ConfigXml ) )
				return false;

			doc.LoadXml( ConfigXml );
			foreach ( XmlNode node in doc.SelectNodes( "/installations/installation" ) )
			{
				XmlAttribute idAttr = node.Attributes["installationId"];
				// Exact string comparison: "007" and "7" count as different keys.
				if ( ( idAttr != null ) && ( idAttr.Value == KeyNumber ) )
					return true;
			}

			return false;
		}

		private void button1_Click( object sender, EventArgs e )
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ClientIDTb_TextChanged( object sender, EventArgs e )
		{
			if ( ( ClientIDTb.Text.Length > 0 ) && ( ClientKeyNumTb.Text.Length > 0 ) && ( ClientPinTb.Text.Length > 0 ) && ValidateMail() )
				uxDodajBtn.Enabled = true;
			else
				uxDodajBtn.Enabled = false;
		}

		private void ClientIDTb_KeyDown( object sender, KeyEventArgs e )
		{
			if ( ( e.KeyCode == Keys.Return ) && ( ClientIDTb.Text.Length > 0 ) && ( ClientKeyNumTb.Text.Length > 0 ) && ( ClientPinTb.Text.Length > 0 ) && ValidateMail() )
				uxDodajBtn_Click( null, null );
		}

		private void ClientKeyNumTb_Validating( object sender, System.ComponentModel.CancelEventArgs e )
		{
			if ( this.AddKeyMode && KeyExists( ClientKeyNumTb.Text ) )
			{
				errorProvider1.SetError( ClientKeyNumTb, _rm.GetString( "KeyExists" ) );
				// Cancelling keeps focus in the key box while the error is shown.
				e.Cancel = true;
			}
			else
				errorProvider1.SetError( ClientKeyNumTb, "" );
		}
	}
}
