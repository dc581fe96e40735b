/*
 * Keeps a single event-log window whose grid is bound to a list of messages, showing time, message
 * and origin. Add marshals synchronously onto the context captured at construction. The grid then
 * scrolls to the newest row if that row is off-screen. A user close only hides the window.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using Selvatro.Entidades;

using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls;

public partial class frmEventos : System.Windows.Forms.Form
{
	private Action setDGVFoccus;
	private readonly SynchronizationContext? mContext;
	private static frmEventos _frm;
	/// <summary>
	/// Creates the instance lazily on the first call; in design mode it returns null without
	/// creating one.
	/// </summary>
	public static frmEventos Form()
	{
		if (_frm == null)
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return _frm;
			_frm = new frmEventos();
		}
		return _frm;
	}

	private BindingList<DGVEventos> dgv1List = [];
	private frmEventos():base()
	{
		InitializeComponent();
		
		// If the first Form() call runs on a thread with no context, mContext is null and Add
		// drops every message.
		mContext = SynchronizationContext.Current;
		dgv1List.AllowNew = true;
		dgvEventos.Columns[0].DefaultCellStyle.Format = "HH:mm:ss";
		dgvEventos.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
		dgvEventos.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
		dgvEventos.DataSource = dgv1List;
		setDGVFoccus = SetDGVFoccus;
	}

	private void SetDGVFoccus()
	{
		// Scrolls only when the last row is not displayed, so a view already at the bottom is not
		// moved.
		if (this.Visible && dgvEventos.IsHandleCreated && dgvEventos.Rows.Count > 0 && !dgvEventos.Rows[dgvEventos.RowCount - 1].Displayed)
		{
			dgvEventos.FirstDisplayedScrollingRowIndex = dgvEventos.RowCount - 1;
		}
	}


	private void AddDGV(String mensagem, String origem)
	{
		try
		{
            dgv1List.Add(new(mensagem, origem));
			if (dgvEventos.IsHandleCreated)
				dgvEventos.Invoke(setDGVFoccus);
		}
		catch (Exception ex)
		{
			// Context is attached to the exception before it is rethrown.
			ex.Data.Add("Formulário", "frmEventos");
			ex.Data.Add("Mensagem", mensagem);
			ex.Data.Add("Origem", origem);
			throw;
		}
	}

	public void Add(String mensagem, String origem)
	{
		if (mContext is null)
			return;
		// Send blocks the caller until the row has been added.
		mContext.Send((Object? state) => AddDGV(mensagem, origem), null);
	}

	private void frmEventos_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Only user closes are cancelled, so a shutdown still closes the form.
		if (e.CloseReason == CloseReason.UserClosing)
		{
			e.Cancel = true;
			this.Hide();
		}
	}

	private void frmEventos_VisibleChanged(object sender, EventArgs e)
	{
		if (dgvEventos.IsHandleCreated)
			dgvEventos.Invoke(setDGVFoccus);
	}

	public void ShowMe()
	{
		this.TopMost = true;
		this.Visible = true;
		this.Focus();
	}
}
