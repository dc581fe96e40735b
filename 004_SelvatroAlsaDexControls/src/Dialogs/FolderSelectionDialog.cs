/*
 * Lets the user pick a folder from a tree of the drives that are ready. The tree loads lazily:
 * each node keeps its full path in Tag and gets a "Carregando..." child, which is swapped for real
 * subfolders when the node expands. Selecting a node copies its path into lblFolder, and OK
 * returns that text through SelectedPath. "Nova" asks PromptDialog for a name and creates that
 * folder under the selected node, adding a numeric suffix if the name is taken.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls.Dialogs;

using Form = Selvatro.AlsaDex.Controls.SelvatroFormRounded;

public class FolderSelectionDialog : Form
{
    private MyButton btnOk;
    private TreeView tvFolders;
    private MyLabel lblFolder;
    private MyLabel myLabel1;
    private MyButton btnCancel;
    private MyButton btnCreateFolder;
    /// <summary>
    /// Holds null until OkClick sets it; CancelClick sets it back to null.
    /// </summary>
    private string folderPath;

    public string SelectedPath => folderPath;
    
    public FolderSelectionDialog()
    {
        InitializeComponent();
        LoadDrives();
    }

    /// <summary>
    /// Hides the base Text so the same caption also appears in the header label, with two leading
    /// spaces; for example, "Docs" shows as "  Docs".
    /// </summary>
    public new string Text
    {
        get => base.Text;
        set 
        { 
            base.Text = value;
            myLabel1.Text = "  " + value;
        }
    }

    private void InitializeComponent()
    {
        btnOk = new MyButton();
        btnCancel = new MyButton();
        tvFolders = new TreeView();
        lblFolder = new MyLabel();
        myLabel1 = new MyLabel();
        btnCreateFolder = new MyButton();
        SuspendLayout();
        // 
        // btnClose
        // 
        btnClose.FlatAppearance.BorderSize = 0;
        btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 64, 0);
        btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(140, 160, 177);
        btnClose.Location = new Point(354, 5);
        // 
        // btnOk
        // 
        btnOk.BackColor = Color.FromArgb(0, 41, 81);
        btnOk.BorderStyle = BorderStyle.None;
        btnOk.BorderWidth = 0;
        btnOk.FlatStyle = FlatStyle.Flat;
        btnOk.ForeColor = Color.White;
        btnOk.Location = new Point(35, 247);
        btnOk.MinimumSize = new Size(30, 30);
        btnOk.Name = "btnOk";
        btnOk.Size = new Size(88, 40);
        btnOk.TabIndex = 0;
        btnOk.Text = "OK";
        btnOk.UseVisualStyleBackColor = false;
        btnOk.Click += OkClick;
        // 
        // btnCancel
        // 
        btnCancel.BackColor = Color.FromArgb(0, 41, 81);
        btnCancel.BorderStyle = BorderStyle.None;
        btnCancel.BorderWidth = 0;
        btnCancel.FlatStyle = FlatStyle.Flat;
        btnCancel.ForeColor = Color.White;
        btnCancel.Location = new Point(266, 247);
        btnCancel.MinimumSize = new Size(30, 30);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(88, 40);
        btnCancel.TabIndex = 1;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = false;
        btnCancel.Click += CancelClick;
        // 
        // tvFolders
        // 
        tvFolders.BorderStyle = BorderStyle.None;
        tvFolders.Location = new Point(5, 46);
        tvFolders.Name = "tvFolders";
        tvFolders.Size = new Size(374, 154);
        tvFolders.TabIndex = 1001;
        tvFolders.AfterSelect += tvFolders_AfterSelect;
        // 
        // lblFolder
        // 
        lblFolder.AlphaForDisabled = 50;
        lblFolder.BackColor = Color.Transparent;
        lblFolder.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.All;
        lblFolder.BorderRadius = 0;
        lblFolder.HabilitaArrastar = false;
        lblFolder.HabilitaCalcularFonte = false;
        lblFolder.HabilitaDimensionar = false;
        lblFolder.Location = new Point(5, 211);
        lblFolder.MaximumFontSize = 72F;
        lblFolder.MinimumFontSize = 4F;
        lblFolder.MinimumSize = new Size(20, 10);
        lblFolder.Name = "lblFolder";
        lblFolder.Opacity = 100;
        lblFolder.Padding = new Padding(1);
        lblFolder.Size = new Size(309, 27);
        lblFolder.TabIndex = 1002;
        lblFolder.Text = "Pasta selecionada";
        lblFolder.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // myLabel1
        // 
        myLabel1.AlphaForDisabled = 50;
        myLabel1.BackColor = Color.Transparent;
        myLabel1.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.All;
        myLabel1.BorderRadius = 0;
        myLabel1.Dock = DockStyle.Top;
        myLabel1.Font = new Font("Roboto", 19F, FontStyle.Bold, GraphicsUnit.Pixel);
        myLabel1.HabilitaArrastar = false;
        myLabel1.HabilitaCalcularFonte = false;
        myLabel1.HabilitaDimensionar = false;
        myLabel1.Location = new Point(2, 2);
        myLabel1.Margin = new Padding(3);
        myLabel1.MaximumFontSize = 72F;
        myLabel1.MinimumFontSize = 4F;
        myLabel1.MinimumSize = new Size(20, 10);
        myLabel1.Name = "myLabel1";
        myLabel1.Opacity = 100;
        myLabel1.Padding = new Padding(3);
        myLabel1.Size = new Size(380, 25);
        myLabel1.TabIndex = 1003;
        myLabel1.Text = "  Escolha uma pasta";
        // 
        // btnCreateFolder
        // 
        btnCreateFolder.BackColor = Color.FromArgb(0, 41, 81);
        btnCreateFolder.BorderStyle = BorderStyle.None;
        btnCreateFolder.BorderWidth = 0;
        btnCreateFolder.FlatStyle = FlatStyle.Flat;
        btnCreateFolder.ForeColor = Color.White;
        btnCreateFolder.Location = new Point(320, 211);
        btnCreateFolder.MinimumSize = new Size(30, 30);
        btnCreateFolder.Name = "btnCreateFolder";
        btnCreateFolder.Size = new Size(59, 30);
        btnCreateFolder.TabIndex = 2;
        btnCreateFolder.Text = "Nova";
        btnCreateFolder.UseVisualStyleBackColor = false;
        btnCreateFolder.Click += CreateFolderClick;
        // 
        // FolderSelectionDialog
        // 
        BackColor = SystemColors.Control;
        ClientSize = new Size(384, 302);
        Controls.Add(lblFolder);
        Controls.Add(tvFolders);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(myLabel1);
        Controls.Add(btnCreateFolder);
        Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
        Name = "FolderSelectionDialog";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Select Folder";
        Controls.SetChildIndex(btnCreateFolder, 0);
        Controls.SetChildIndex(myLabel1, 0);
        Controls.SetChildIndex(btnCancel, 0);
        Controls.SetChildIndex(btnOk, 0);
        Controls.SetChildIndex(btnClose, 0);
        Controls.SetChildIndex(tvFolders, 0);
        Controls.SetChildIndex(lblFolder, 0);
        ResumeLayout(false);
    }

    private void OkClick(object sender, EventArgs e)
    {
        // The value returned is the label text: the node's Tag or a folder just created.
        if (tvFolders.SelectedNode is null || !FileTools.PastaExiste(tvFolders.SelectedNode.Tag?.ToString()))
        {
            MyMessageBox.Show("Selecione uma pasta ou cancele a operação.");
            return;
        }

        folderPath = lblFolder.Text;
        DialogResult = DialogResult.OK;
        Close();
    }

    private void CancelClick(object sender, EventArgs e)
    {
        folderPath = null; // Garantir que nenhum caminho inválido seja retornado
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // Tag holds the node's full path, so the label shows a path rather than the node's short
        // display name.
        lblFolder.Text = e?.Node?.Tag?.ToString();
    }

    private void LoadDrives()
    {
        foreach (var drive in DriveInfo.GetDrives())
        {
            // Drives that are not ready, such as an empty removable drive, are skipped.
            if (drive.IsReady)
            {
                TreeNode node = new TreeNode(drive.Name) { Tag = drive.Name };
                // The placeholder child makes the tree draw an expand glyph before any subfolder
                // has been read.
                node.Nodes.Add("Carregando...");
                tvFolders.Nodes.Add(node);
            }
        }

        tvFolders.BeforeExpand += TreeView_BeforeExpand;
    }

    private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
        if (e.Node?.Nodes == null) return;

        // Clearing on every expand drops the placeholder and any earlier listing, so the level is
        // read again each time the node opens.
        e.Node.Nodes.Clear();
        string path = e.Node.Tag.ToString();

        if (string.IsNullOrEmpty(path)) return;

        try
        {
            // If the folder cannot be read, the exception is swallowed and the node stays empty,
            // because its children were already cleared.
            foreach (string dir in Directory.GetDirectories(path))
            {
                TreeNode subNode = new TreeNode(Path.GetFileName(dir)) { Tag = dir };
                subNode.Nodes.Add("Carregando...");
                e.Node.Nodes.Add(subNode);
            }
        }
        catch
        {
            // Ignorar erros de acesso a diretórios
        }
    }


    private void CreateFolderClick(object sender, EventArgs e)
    {
        if (tvFolders.SelectedNode is null || string.IsNullOrEmpty(tvFolders.SelectedNode.FullPath))
        {
            MyMessageBox.Show("Selecione uma pasta para criar a nova pasta.");
            return;
        }

        string parentPath = tvFolders.SelectedNode.Tag?.ToString() ?? tvFolders.SelectedNode.FullPath.Replace(@"\\\\", @"\\");
        string defaultFolderName = "Nova Pasta";

        using PromptDialog promptDialog = new PromptDialog("Digite o nome da nova pasta:", defaultFolderName);

        if (promptDialog.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(promptDialog.PromptText))
        {
            return; // Usuário cancelou a criação da pasta ou digitou um nome vazio
        }

        string folderName = promptDialog.PromptText.Trim();

        // Validar o nome da pasta
        if (!IsValidFolderName(folderName))
        {
            MyMessageBox.Show("O nome da pasta contém caracteres inválidos.");
            return;
        }

        string newFolderPath = Path.Combine(parentPath, folderName);

        try
        {
            // Se a pasta já existir, adicionar um sufixo (1), (2), etc.
            int suffix = 1;
            while (Directory.Exists(newFolderPath))
            {
                // For example, if "Docs" and "Docs (1)" both exist, the loop stops at "Docs (2)"
                // and creates that.
                newFolderPath = Path.Combine(parentPath, $"{folderName} ({suffix++})");
            }

            Directory.CreateDirectory(newFolderPath);

            // Adicionar a nova pasta à TreeView
            TreeNode newNode = new TreeNode(Path.GetFileName(newFolderPath)) { Tag = newFolderPath };
            // The new node gets no placeholder child, so no expand glyph is drawn for it.
            tvFolders.SelectedNode.Nodes.Add(newNode);
            tvFolders.SelectedNode.Expand();
            // The tree selection stays on the parent node, so the label is set directly; OK then
            // returns this new path.
            lblFolder.Text = newFolderPath;
        }
        catch (Exception ex)
        {
            MyMessageBox.Show("Erro ao criar a pasta: " + ex.Message);
        }
    }

    private bool IsValidFolderName(string folderName)
    {
        // Caracteres inválidos no Windows
        string invalidChars = new string(Path.GetInvalidFileNameChars());
        // Escaping the characters inside one character class lets the regex match any single
        // invalid character.
        string invalidCharsEscaped = $"[{Regex.Escape(invalidChars)}]";

        // Validar se o nome contém caracteres inválidos
        return !Regex.IsMatch(folderName, invalidCharsEscaped);
    }
}
