using System;
using System.Data;
using System.Windows.Forms;
using App.Exporting.Paths;
using App.Forms.Pickers;
using Controls;
using DevComponents.DotNetBar;
using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
	/// <summary>
	/// The view of the Fields tab: the project's nodes as a tree, and beside it the editor of the
	/// selected node. The filter narrows the tree to the pages and their fields. Editing begins
	/// with <see cref="BeginEdit"/> (the extended edit also lets nodes be renamed in the tree) and
	/// ends with <see cref="ApplyEdit"/>, which keeps the changes as one step of the project's
	/// history, or <see cref="CancelEdit"/>, which takes them back.
	/// </summary>
	internal sealed partial class FieldsView : ElementChangedHandler
	{
		#region Fields

		private readonly SplitContainer split;
		private readonly TreeView tree;
		private readonly Panel editorPane;
		private readonly EditOwner owner;
		private Project project;
		private bool filter;
		private bool editing;
		private bool extended;
		private string xmlBeforeEdit;
		private MergeNodeControl editor;
		private EventHandler editingEnded;
		private DotNetBarManager menuManager;
		private readonly System.Collections.Generic.List<MergeNode> shownNodes = new System.Collections.Generic.List<MergeNode>();

		#endregion

		public FieldsView()
		{
			owner = new EditOwner(this);
			tree = new TreeView();
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.AfterSelect += OnTreeAfterSelect;
			tree.BeforeLabelEdit += OnTreeBeforeLabelEdit;
			tree.AfterLabelEdit += OnTreeAfterLabelEdit;
			tree.NodeMouseClick += OnTreeNodeMouseClick;
			tree.KeyDown += OnTreeKeyDown;
			editorPane = new Panel();
			editorPane.Dock = DockStyle.Fill;
			editorPane.AutoScroll = true;
			split = new SplitContainer();
			split.Size = new System.Drawing.Size(800, 400);
			split.FixedPanel = FixedPanel.Panel1;
			split.SplitterDistance = 250;
			split.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(tree);
			split.Panel2.Controls.Add(editorPane);
			Controls.Add(split);
		}

		#region Commands

		public void AddEditingEndedHandler(EventHandler handler)
		{
			editingEnded += handler;
		}

		/// <summary>
		/// With the filter on, the tree shows only the pages and their fields.
		/// </summary>
		public void SetFilter(bool value)
		{
			if (filter != value)
			{
				filter = value;
				LoadTree();
			}
		}

		/// <summary>
		/// Opens the nodes for editing: the editor of the selected node takes input, and with
		/// <paramref name="extended"/> the nodes can be renamed in the tree too.
		/// </summary>
		public void BeginEdit(bool extended)
		{
			if (editing || project == null)
			{
				return;
			}
			SelectHomeViewField();
			editing = true;
			this.extended = extended;
			xmlBeforeEdit = project.GetXmlString();
			project.BeginUpdate();
			tree.LabelEdit = extended;
			if (editor != null)
			{
				editor.ReadOnly = false;
			}
		}

		/// <summary>
		/// Keeps the changes made while editing.
		/// </summary>
		public void ApplyEdit()
		{
			EndEdit(false);
		}

		/// <summary>
		/// Takes back the changes made while editing.
		/// </summary>
		public void CancelEdit()
		{
			EndEdit(true);
		}

		/// <summary>
		/// Gets whether the nodes are open for editing.
		/// </summary>
		internal bool IsEditing
		{
			get { return editing; }
		}

		internal TreeView Tree
		{
			get { return tree; }
		}

		#endregion

		#region Project

		protected override void OnActiveModelChanged()
		{
			ProjectStatus model = GetActiveModel();
			Project next = model != null ? model.Project : null;
			if (next != project)
			{
				if (editing)
				{
					EndEdit(true);
				}
				if (project != null)
				{
					project.Dirty -= OnProjectDirty;
				}
				project = next;
				if (project != null)
				{
					project.Dirty += OnProjectDirty;
				}
			}
			LoadTree();
			SelectHomeViewField();
		}

		/// <summary>
		/// The field selected on the page in the document view beside this one is selected here
		/// too, so the fields are edited starting with it.
		/// </summary>
		private void SelectHomeViewField()
		{
			if (Parent == null)
			{
				return;
			}
			foreach (Control control in Parent.Controls)
			{
				DesignSurface home = control as DesignSurface;
				if (home != null && home.SelectedField != null)
				{
					TreeNode item = Find(tree.Nodes, home.SelectedField);
					if (item != null)
					{
						tree.SelectedNode = item;
					}
				}
			}
		}

		internal override IDisposable CreateUpdateScope()
		{
			return new ReloadScope(this);
		}

		private void OnProjectDirty(object sender, DirtyEventArgs e)
		{
			if (!e.Updating)
			{
				LoadTree();
			}
		}

		private void EndEdit(bool discard)
		{
			if (!editing)
			{
				return;
			}
			editing = false;
			tree.LabelEdit = false;
			if (tree.SelectedNode != null && tree.SelectedNode.IsEditing)
			{
				tree.SelectedNode.EndEdit(true);
			}
			if (editor != null)
			{
				editor.ReadOnly = true;
			}
			project.EndUpdate();
			if (discard && project.GetXmlString() != xmlBeforeEdit && ProjectCommands.CanUndo(project))
			{
				ProjectCommands.Undo(project);
			}
			xmlBeforeEdit = null;
			LoadTree();
			if (editingEnded != null)
			{
				editingEnded(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Fills the tree from the project, keeping the selected node selected.
		/// </summary>
		private void LoadTree()
		{
			MergeNode selected = tree.SelectedNode != null ? (MergeNode)tree.SelectedNode.Tag : null;
			tree.BeginUpdate();
			try
			{
				tree.Nodes.Clear();
				ForgetShownNodes();
				if (project != null)
				{
					AddChildren(tree.Nodes, project);
				}
				tree.ExpandAll();
				TreeNode item = Find(tree.Nodes, selected);
				tree.SelectedNode = item;
				if (item == null)
				{
					ShowEditor(null);
				}
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		private void AddChildren(TreeNodeCollection items, MergeNode parent)
		{
			foreach (MergeNode child in parent.Children)
			{
				if (!filter || child is PageNode || child is Field)
				{
					TreeNode item = new TreeNode(child.Name);
					item.Tag = child;
					SetImages(item, child);
					items.Add(item);
					child.NameChanged += OnNodeNameChanged;
					shownNodes.Add(child);
					AddChildren(item.Nodes, child);
				}
				else
				{
					AddChildren(items, child);
				}
			}
		}

		/// <summary>
		/// Gives the tree item the pictures of its node, plain and selected.
		/// </summary>
		partial void SetImages(TreeNode item, MergeNode node);

		/// <summary>
		/// A node renamed (in its editor, too, while the changes are held back as one update)
		/// shows its new name at once.
		/// </summary>
		private void OnNodeNameChanged(object sender, NameChangedEventArgs e)
		{
			TreeNode item = Find(tree.Nodes, (MergeNode)sender);
			if (item != null && !item.IsEditing)
			{
				item.Text = e.Name;
			}
		}

		private void ForgetShownNodes()
		{
			foreach (MergeNode node in shownNodes)
			{
				node.NameChanged -= OnNodeNameChanged;
			}
			shownNodes.Clear();
		}

		private static TreeNode Find(TreeNodeCollection items, MergeNode node)
		{
			if (node == null)
			{
				return null;
			}
			foreach (TreeNode item in items)
			{
				if (item.Tag == node)
				{
					return item;
				}
				TreeNode found = Find(item.Nodes, node);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		#endregion

		#region Editor pane

		private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			ShowEditor(e.Node != null ? (MergeNode)e.Node.Tag : null);
		}

		/// <summary>
		/// Shows the editor the node's definition gives, read-only unless editing.
		/// </summary>
		private void ShowEditor(MergeNode node)
		{
			MergeNodeControl next = null;
			if (node != null)
			{
				FindEditor(node, ref next);
			}
			if (editor != null && editor != next)
			{
				editorPane.Controls.Remove(editor);
			}
			editor = next;
			if (editor != null)
			{
				editor.Owner = owner;
				editor.Node = node;
				editor.ReadOnly = !editing;
				editor.Dock = DockStyle.Top;
				if (!editorPane.Controls.Contains(editor))
				{
					editorPane.Controls.Add(editor);
				}
			}
		}

		/// <summary>
		/// The right button opens the commands of the node clicked.
		/// </summary>
		private void OnTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button != MouseButtons.Right || e.Node == null)
			{
				return;
			}
			tree.SelectedNode = e.Node;
			PopupMenuItem menu = new PopupMenuItem();
			AddNodeCommands(menu, (MergeNode)e.Node.Tag);
			if (menu.ItemCount > 0)
			{
				if (menuManager == null)
				{
					menuManager = new DotNetBarManager();
				}
				menu.ShowAt(tree.PointToScreen(e.Location), menuManager);
			}
		}

		/// <summary>
		/// Shows the node's editor again, with the node's present settings.
		/// </summary>
		internal void UpdateEditor(MergeNode node)
		{
			if (editor != null && editor.Node == node)
			{
				// A node holder takes a node again only after another (null); the other editors
				// load whatever node they are given and throw on null.
				if (IsNodeHolder(editor.GetType()))
				{
					editor.Node = null;
				}
				editor.Node = node;
			}
		}

		private static bool IsNodeHolder(Type type)
		{
			for (; type != null; type = type.BaseType)
			{
				if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MergeNodeHolder<>))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Puts the commands the node's definition offers into the menu.
		/// </summary>
		partial void AddNodeCommands(PopupMenuItem menu, MergeNode node);

		/// <summary>
		/// Gives the editor control of the node's definition in the field registry.
		/// </summary>
		partial void FindEditor(MergeNode node, ref MergeNodeControl editor);

		/// <summary>
		/// F2 renames the selected node, as long as renaming is allowed.
		/// </summary>
		private void OnTreeKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2 && tree.LabelEdit && tree.SelectedNode != null && !tree.SelectedNode.IsEditing)
			{
				tree.SelectedNode.BeginEdit();
				e.Handled = true;
			}
		}

		private void OnTreeBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			MergeNode node = (MergeNode)e.Node.Tag;
			e.CancelEdit = !(editing && extended) || node.NameReadOnly;
		}

		/// <summary>
		/// Renames the node; a name another node of the same parent has is refused.
		/// </summary>
		private void OnTreeAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (string.IsNullOrEmpty(e.Label))
			{
				e.CancelEdit = true;
				return;
			}
			MergeNode node = (MergeNode)e.Node.Tag;
			try
			{
				node.Name = e.Label;
			}
			catch (DuplicateNameException exception)
			{
				e.CancelEdit = true;
				MessageBoxEx.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (project != null)
				{
					project.Dirty -= OnProjectDirty;
				}
				ForgetShownNodes();
				if (menuManager != null)
				{
					menuManager.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Batches an editor's changes into one update of the project.
		/// </summary>
		private sealed class EditOwner : NodeOwner
		{
			private readonly FieldsView view;

			internal EditOwner(FieldsView view)
			{
				this.view = view;
			}

			public override IDisposable BeginUpdate()
			{
				Project project = view.project;
				if (project == null)
				{
					return null;
				}
				project.BeginUpdate();
				return new EndUpdateScope(project);
			}
		}

		private sealed class EndUpdateScope : IDisposable
		{
			private Project project;

			internal EndUpdateScope(Project project)
			{
				this.project = project;
			}

			public void Dispose()
			{
				if (project != null)
				{
					project.EndUpdate();
					project = null;
				}
			}
		}

		private sealed class ReloadScope : IDisposable
		{
			private readonly FieldsView view;

			internal ReloadScope(FieldsView view)
			{
				this.view = view;
			}

			public void Dispose()
			{
				view.LoadTree();
			}
		}

		#endregion
	}
}
