/*
 * Collects a database path, user name and password, logs on to a new ActFramework on a
 * BackgroundWorker, and on success opens FieldBuilderForm modally with that logged-on framework.
 * The flow is OkButton_Click, then LoginWorker_DoWork on a worker thread, then
 * LoginWorker_RunWorkerCompleted. The three private properties are copied from the text boxes
 * before the worker starts and read in DoWork. actFramework is assigned in DoWork and read in the
 * completion handler. The static helpers each cast an object argument and perform a single
 * WinForms or BackgroundWorker member access, and all UI text comes from ResourceStrings.Reader by
 * integer offset.
 */
using System;
using System.Windows.Forms;

using Act.Framework;

using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

using CalviVex.Schema;

namespace CalviVex.SchemaUtility;

public class LoginForm : XtraForm
{
	/// <summary>
	/// Assigned a fresh instance on every logon attempt in LoginWorker_DoWork, so a retry after a
	/// failure replaces the earlier object. It is handed to FieldBuilderForm only after a run with
	/// no error.
	/// </summary>
	private ActFramework actFramework;

	private System.ComponentModel.IContainer components;

	private TextEdit databaseTextEdit;

	private TextEdit userNameTextEdit;

	private TextEdit passwordTextEdit;

	private LabelControl databaseLabel;

	private LabelControl userNameLabel;

	private LabelControl passwordLabel;

	private SimpleButton browseButton;

	private SimpleButton okButton;

	private SimpleButton cancelButton;

	private PanelControl contentPanel;

	private ProgressPanel progressPanel;

	/// <summary>
	/// Snapshot of passwordTextEdit taken on the UI thread in OkButton_Click, so DoWork can read it
	/// without touching a control from the worker thread; UserName and DatabasePath below follow
	/// the same pattern.
	/// </summary>
	private string Password { get; set; }

	private string UserName { get; set; }

	private string DatabasePath { get; set; }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public LoginForm()
	{
		InitializeComponent();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void LoginForm_Load(object sender, EventArgs e)
	{
		// Runs after InitializeComponent, so GetText returns the title set there, and the resource
		// string at offset 0 plus the assembly version are appended to it. If Version is null,
		// ?.ToString() yields null and BuildTitle's concatenation treats it as empty, leaving
		// title plus separator.
		SetText(this, BuildTitle(GetText(this), GetResourceString(0), GetAssemblyVersion(GetAssemblyName(GetCurrentAssembly()))?.ToString()));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void BrowseButton_Click(object sender, EventArgs e)
	{
		XtraOpenFileDialog xtraOpenFileDialog = new XtraOpenFileDialog();
		try
		{
			// RestoreDirectory puts the process working directory back after the dialog closes, so
			// browsing does not change relative paths for later code.
			xtraOpenFileDialog.Filter = (string)GetResourceString(10);
			xtraOpenFileDialog.RestoreDirectory = true;
			// The path is written only on OK; cancelling keeps the previous value.
			// databaseTextEdit is read-only, so this dialog is the only way to fill it, and focus
			// then moves on to the user name.
			if (ShowCommonDialog(xtraOpenFileDialog) == DialogResult.OK)
			{
				SetText(databaseTextEdit, xtraOpenFileDialog.FileName);
				FocusControl(userNameTextEdit);
			}
		}
		finally
		{
			if (xtraOpenFileDialog != null)
			{
				DisposeObject(xtraOpenFileDialog);
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OkButton_Click(object sender, EventArgs e)
	{
		try
		{
			// Database path and user name are required; an empty password is allowed.
			// Whitespace-only text passes, because IsEmptyText checks only null and "". The throw
			// lands in the general catch below, whose panel restore has no effect because the
			// panels have not been swapped yet.
			if (IsEmptyText(GetText(databaseTextEdit)) || IsEmptyText(GetText(userNameTextEdit)))
			{
				throw new Exception((string)GetResourceString(78));
			}
			// Both panels sit at (12,12) with almost the same size, so showing progressPanel
			// covers every input and button until RunWorkerCompleted swaps them back.
			SetControlVisible(contentPanel, false);
			SetControlVisible(progressPanel, true);
			DatabasePath = (string)GetText(databaseTextEdit);
			UserName = (string)GetText(userNameTextEdit);
			Password = (string)GetText(passwordTextEdit);
			// A new worker is created per click. Exceptions thrown inside DoWork never reach the
			// catch blocks here; they come back through e.Error in LoginWorker_RunWorkerCompleted,
			// so these catches cover only the synchronous steps before RunWorkerAsync.
			System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
			AddDoWorkHandler(backgroundWorker, new System.ComponentModel.DoWorkEventHandler(LoginWorker_DoWork));
			AddWorkerCompletedHandler(backgroundWorker, new System.ComponentModel.RunWorkerCompletedEventHandler(LoginWorker_RunWorkerCompleted));
			StartWorker(backgroundWorker);
		}
		catch (LockedDatabaseException)
		{
			XtraMessageBox.Show((string)GetResourceString(204), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			SetControlVisible(contentPanel, true);
			SetControlVisible(progressPanel, false);
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show((string)GetExceptionMessage(ex), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			SetControlVisible(contentPanel, true);
			SetControlVisible(progressPanel, false);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void LoginWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
	{
		// Panels are restored before checking the result, so after a failed logon the form is
		// editable again for a retry without re-entering anything.
		SetControlVisible(contentPanel, true);
		SetControlVisible(progressPanel, false);
		// e.Error holds whatever LogOn threw in DoWork. A LockedDatabaseException shows the
		// resource message at offset 370; any other exception shows its own Message.
		if (GetAsyncError(e) != null)
		{
			if (GetAsyncError(e) is LockedDatabaseException)
			{
				XtraMessageBox.Show((string)GetResourceString(370), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				XtraMessageBox.Show((string)GetExceptionMessage(GetAsyncError(e)), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return;
		}
		// The login form hides, then ShowDialog blocks until FieldBuilderForm closes, and only
		// then is this form closed. The finally disposes the field builder even if ShowDialog
		// throws.
		ShowOrHideControl(this, false);
		FieldBuilderForm fieldBuilderForm = new FieldBuilderForm(actFramework, true);
		try
		{
			ShowFormDialog(fieldBuilderForm);
			CloseForm(this);
		}
		finally
		{
			if (fieldBuilderForm != null)
			{
				DisposeObject(fieldBuilderForm);
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void LoginWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
	{
		// Runs on a thread-pool thread; LogOn blocks until it finishes or throws, and a throw ends
		// up in e.Error rather than crashing the UI.
		actFramework = new ActFramework();
		LogOnToFramework(actFramework, DatabasePath, UserName, Password);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void CancelButton_Click(object sender, EventArgs e)
	{
		CloseForm(this);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		// The container is disposed only on the disposing path; base.Dispose then releases the
		// child controls added to this form.
		if (disposing && components != null)
		{
			DisposeObject(components);
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Every BeginInitProperties and SuspendLayout call at the top is paired with EndInitProperties
	/// and ResumeLayout at the bottom, so property changes in between do not trigger intermediate
	/// layout passes. okButton is set as AcceptButton, so Enter raises OkButton_Click, and
	/// progressPanel starts hidden.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		databaseTextEdit = new TextEdit();
		userNameTextEdit = new TextEdit();
		passwordTextEdit = new TextEdit();
		databaseLabel = new LabelControl();
		userNameLabel = new LabelControl();
		passwordLabel = new LabelControl();
		browseButton = new SimpleButton();
		okButton = new SimpleButton();
		cancelButton = new SimpleButton();
		contentPanel = new PanelControl();
		progressPanel = new ProgressPanel();
		BeginInitProperties(databaseTextEdit.Properties);
		BeginInitProperties(userNameTextEdit.Properties);
		BeginInitProperties(passwordTextEdit.Properties);
		BeginInitProperties(contentPanel);
		SuspendControlLayout(contentPanel);
		SuspendLayout();
		SetLocation(databaseTextEdit, new System.Drawing.Point(5, 24));
		SetName(databaseTextEdit, GetResourceString(534));
		databaseTextEdit.Properties.ReadOnly = true;
		databaseTextEdit.Properties.UseReadOnlyAppearance = false;
		SetSize(databaseTextEdit, new System.Drawing.Size(455, 20));
		SetTabIndex(databaseTextEdit, 0);
		SetLocation(userNameTextEdit, new System.Drawing.Point(5, 75));
		SetName(userNameTextEdit, GetResourceString(558));
		SetSize(userNameTextEdit, new System.Drawing.Size(455, 20));
		SetTabIndex(userNameTextEdit, 1);
		SetLocation(passwordTextEdit, new System.Drawing.Point(5, 132));
		SetName(passwordTextEdit, GetResourceString(582));
		passwordTextEdit.Properties.UseSystemPasswordChar = true;
		SetSize(passwordTextEdit, new System.Drawing.Size(455, 20));
		SetTabIndex(passwordTextEdit, 2);
		SetLocation(databaseLabel, new System.Drawing.Point(5, 5));
		SetName(databaseLabel, GetResourceString(606));
		SetSize(databaseLabel, new System.Drawing.Size(69, 13));
		SetTabIndex(databaseLabel, 3);
		SetText(databaseLabel, GetResourceString(636));
		SetLocation(userNameLabel, new System.Drawing.Point(5, 56));
		SetName(userNameLabel, GetResourceString(666));
		SetSize(userNameLabel, new System.Drawing.Size(48, 13));
		SetTabIndex(userNameLabel, 4);
		SetText(userNameLabel, GetResourceString(696));
		SetLocation(passwordLabel, new System.Drawing.Point(5, 113));
		SetName(passwordLabel, GetResourceString(716));
		SetSize(passwordLabel, new System.Drawing.Size(46, 13));
		SetTabIndex(passwordLabel, 5);
		SetText(passwordLabel, GetResourceString(746));
		SetLocation(browseButton, new System.Drawing.Point(466, 22));
		SetName(browseButton, GetResourceString(766));
		SetSize(browseButton, new System.Drawing.Size(44, 23));
		SetTabIndex(browseButton, 6);
		SetText(browseButton, GetResourceString(788));
		AddClickHandler(browseButton, new EventHandler(BrowseButton_Click));
		okButton.Appearance.BackColor = GetAccentColor();
		okButton.Appearance.Options.UseBackColor = true;
		SetLocation(okButton, new System.Drawing.Point(181, 186));
		SetName(okButton, GetResourceString(798));
		SetSize(okButton, new System.Drawing.Size(75, 23));
		SetTabIndex(okButton, 7);
		SetText(okButton, GetResourceString(818));
		AddClickHandler(okButton, new EventHandler(OkButton_Click));
		SetLocation(cancelButton, new System.Drawing.Point(262, 186));
		SetName(cancelButton, GetResourceString(834));
		SetSize(cancelButton, new System.Drawing.Size(75, 23));
		SetTabIndex(cancelButton, 8);
		SetText(cancelButton, GetResourceString(854));
		AddClickHandler(cancelButton, new EventHandler(CancelButton_Click));
		contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		AddControl(GetControls(contentPanel), databaseLabel);
		AddControl(GetControls(contentPanel), cancelButton);
		AddControl(GetControls(contentPanel), databaseTextEdit);
		AddControl(GetControls(contentPanel), okButton);
		AddControl(GetControls(contentPanel), userNameTextEdit);
		AddControl(GetControls(contentPanel), browseButton);
		AddControl(GetControls(contentPanel), passwordTextEdit);
		AddControl(GetControls(contentPanel), passwordLabel);
		AddControl(GetControls(contentPanel), userNameLabel);
		SetLocation(contentPanel, new System.Drawing.Point(12, 12));
		SetName(contentPanel, GetResourceString(868));
		SetSize(contentPanel, new System.Drawing.Size(528, 228));
		SetTabIndex(contentPanel, 9);
		progressPanel.Appearance.BackColor = GetTransparentColor();
		progressPanel.Appearance.Options.UseBackColor = true;
		progressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
		SetLocation(progressPanel, new System.Drawing.Point(12, 12));
		SetName(progressPanel, GetResourceString(898));
		SetSize(progressPanel, new System.Drawing.Size(527, 223));
		SetTabIndex(progressPanel, 10);
		SetText(progressPanel, GetResourceString(898));
		SetControlVisible(progressPanel, false);
		SetAcceptButton(this, okButton);
		SetAutoScaleDimensions(this, new System.Drawing.SizeF(6f, 13f));
		SetAutoScaleMode(this, AutoScaleMode.Font);
		SetClientSize(this, new System.Drawing.Size(551, 247));
		AddControl(GetFormControls(this), contentPanel);
		AddControl(GetFormControls(this), progressPanel);
		SetBorderStyle(this, FormBorderStyle.FixedSingle);
		IconOptions.Image = CalviVex.SchemaUtility.Properties.Resources.Image;
		SetMaximizeBox(this, false);
		SetComponentName(this, GetResourceString(930));
		SetStartPosition(this, FormStartPosition.CenterScreen);
		SetText(this, GetResourceString(952));
		AddLoadHandler(this, new EventHandler(LoginForm_Load));
		EndInitProperties(databaseTextEdit.Properties);
		EndInitProperties(userNameTextEdit.Properties);
		EndInitProperties(passwordTextEdit.Properties);
		EndInitProperties(contentPanel);
		ResumeControlLayout(contentPanel, false);
		PerformControlLayout(contentPanel);
		ResumeLayout(false);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetText(object control)
	{
		// Returns Control.Text boxed as object; callers cast it back to string.
		return ((Control)control).Text;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetResourceString(int offset)
	{
		// The integer is an offset understood by ResourceStrings.Reader, not a sequential index;
		// the same offset always gives the same string, as with offset 898, which is used for both
		// the name and the text of progressPanel.
		return ResourceStrings.Reader.GetString(offset);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetCurrentAssembly()
	{
		return System.Reflection.Assembly.GetExecutingAssembly();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetAssemblyName(object assembly)
	{
		return ((System.Reflection.Assembly)assembly).GetName();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetAssemblyVersion(object assemblyName)
	{
		return ((System.Reflection.AssemblyName)assemblyName).Version;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object BuildTitle(object title, object separator, object version)
	{
		// String concatenation turns a null operand into empty, so ("A", " v", null) gives "A v"
		// with no exception.
		return (string)title + (string)separator + (string)version;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetText(object control, object text)
	{
		((Control)control).Text = (string)text;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static DialogResult ShowCommonDialog(object dialog)
	{
		// Blocks the UI thread until the dialog closes and returns how it was closed, for example
		// DialogResult.OK or DialogResult.Cancel.
		return ((System.Windows.Forms.CommonDialog)dialog).ShowDialog();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool FocusControl(object control)
	{
		// Focus returns false when the control cannot take focus; BrowseButton_Click ignores the
		// result.
		return ((Control)control).Focus();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void DisposeObject(object disposable)
	{
		((IDisposable)disposable).Dispose();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool IsEmptyText(object text)
	{
		// Treats both null and "" as empty, but a value of "  " counts as filled in.
		return string.IsNullOrEmpty((string)text);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetControlVisible(object control, bool visible)
	{
		((Control)control).Visible = visible;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void AddDoWorkHandler(object worker, object handler)
	{
		((System.ComponentModel.BackgroundWorker)worker).DoWork += (System.ComponentModel.DoWorkEventHandler)handler;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void AddWorkerCompletedHandler(object worker, object handler)
	{
		((System.ComponentModel.BackgroundWorker)worker).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)handler;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void StartWorker(object worker)
	{
		((System.ComponentModel.BackgroundWorker)worker).RunWorkerAsync();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetAsyncError(object args)
	{
		// Error is null when DoWork finished without throwing; the completion handler uses that
		// null as its success test.
		return ((System.ComponentModel.AsyncCompletedEventArgs)args).Error;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetExceptionMessage(object exception)
	{
		return ((Exception)exception).Message;
	}

	/// <summary>
	/// Same effect as SetControlVisible; the completion handler uses it on the form itself to hide
	/// the login window while FieldBuilderForm is open.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void ShowOrHideControl(object control, bool visible)
	{
		((Control)control).Visible = visible;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static DialogResult ShowFormDialog(object form)
	{
		// Modal: returns only after the shown form closes, which is why CloseForm(this) in the
		// completion handler runs afterwards.
		return ((Form)form).ShowDialog();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void CloseForm(object form)
	{
		((Form)form).Close();
	}

	/// <summary>
	/// The three arguments must be strings or null, since the casts throw for any other type;
	/// anything LogOn throws propagates to the worker's e.Error.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void LogOnToFramework(object framework, object databasePath, object userName, object password)
	{
		((ActFramework)framework).LogOn((string)databasePath, (string)userName, (string)password);
	}

	/// <summary>
	/// Must be matched by EndInitProperties on the same object, which InitializeComponent does for
	/// each of the four objects it begins.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void BeginInitProperties(object component)
	{
		((System.ComponentModel.ISupportInitialize)component).BeginInit();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SuspendControlLayout(object control)
	{
		((Control)control).SuspendLayout();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetLocation(object control, System.Drawing.Point location)
	{
		((Control)control).Location = location;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetName(object control, object name)
	{
		((Control)control).Name = (string)name;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetSize(object control, System.Drawing.Size size)
	{
		((Control)control).Size = size;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetTabIndex(object control, int tabIndex)
	{
		((Control)control).TabIndex = tabIndex;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void AddClickHandler(object control, object handler)
	{
		((Control)control).Click += (System.EventHandler)handler;
	}

	/// <summary>
	/// Background for okButton; UseBackColor must also be true for DevExpress to apply it, which
	/// InitializeComponent sets right after.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static System.Drawing.Color GetAccentColor()
	{
		return System.Drawing.Color.DodgerBlue;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetControls(object control)
	{
		return ((Control)control).Controls;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void AddControl(object controls, object control)
	{
		((Control.ControlCollection)controls).Add((Control)control);
	}

	/// <summary>
	/// Lets the form background show through behind the progress animation.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static System.Drawing.Color GetTransparentColor()
	{
		return System.Drawing.Color.Transparent;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetAcceptButton(object form, object button)
	{
		((Form)form).AcceptButton = (System.Windows.Forms.IButtonControl)button;
	}

	/// <summary>
	/// A 6x13 base from font-mode scaling; the designed sizes are rescaled when the runtime font
	/// measures differently.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetAutoScaleDimensions(object container, System.Drawing.SizeF dimensions)
	{
		((System.Windows.Forms.ContainerControl)container).AutoScaleDimensions = dimensions;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
	{
		((System.Windows.Forms.ContainerControl)container).AutoScaleMode = mode;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetClientSize(object form, System.Drawing.Size size)
	{
		((Form)form).ClientSize = size;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object GetFormControls(object form)
	{
		return ((Control)form).Controls;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetBorderStyle(object form, System.Windows.Forms.FormBorderStyle borderStyle)
	{
		((Form)form).FormBorderStyle = borderStyle;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetMaximizeBox(object form, bool maximizeBox)
	{
		((Form)form).MaximizeBox = maximizeBox;
	}

	/// <summary>
	/// Does the same as SetName; InitializeComponent uses it to name the form itself.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetComponentName(object control, object name)
	{
		((Control)control).Name = (string)name;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void SetStartPosition(object form, FormStartPosition position)
	{
		((Form)form).StartPosition = position;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void AddLoadHandler(object form, object handler)
	{
		((Form)form).Load += (System.EventHandler)handler;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void EndInitProperties(object component)
	{
		((System.ComponentModel.ISupportInitialize)component).EndInit();
	}

	/// <summary>
	/// Passing false defers layout; InitializeComponent then calls PerformControlLayout on
	/// contentPanel explicitly to apply it once.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void ResumeControlLayout(object control, bool performLayout)
	{
		((Control)control).ResumeLayout(performLayout);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void PerformControlLayout(object control)
	{
		((Control)control).PerformLayout();
	}
}
