using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Editors;
using App.Exporting.Events;
using App.Exporting.Paths;
using App.Forms.Pickers;
using App.Input;
using App.Resources;
using App.Support;
using App.SyntaxHighlighting;
using Controls;
using DevComponents.DotNetBar;
using GarbeNo.PDFMergician.Core;
using Handlers;
using Interaction;
using Visuals;
using SurfaceCanvas = Handlers.DesignSurface;
using TcPage = TallComponents.PDF.Page;
using Image = System.Drawing.Image;

namespace App.Controls
{
	/// <summary>
	/// The document view of the Home tab: the pages of the active project, one at a time, with the
	/// boxes of their fields, and a strip of page buttons beside them. Fields are placed by
	/// drawing them on the page, moved and sized by dragging their boxes; the right mouse button
	/// opens the commands of a field or of the page. PDF files dropped on the page are added to
	/// the project as pages.
	/// </summary>
	internal sealed partial class DesignSurface : ElementChangedHandler
	{
		#region Fields

		private readonly ControlHost pageHost;
		private readonly ControlHost stripHost;
		private readonly FieldDropTarget dropTarget;
		private readonly SurfaceCanvas canvas;
		private readonly PageThumbnailStrip strip;
		private readonly PageLoader loader;
		private readonly DotNetBarManager menuManager;
		private readonly List<PageNode> pages = new List<PageNode>();
		private Project project;
		private PageNode currentPage;
		private string shownKey;
		private EventHandler undoRequested;
		private EventHandler redoRequested;
		private EventHandler editFieldsRequested;

		#endregion

		/// <summary>
		/// Creates the view with no project; <see cref="ElementChangedHandler.SetActiveModel"/>
		/// gives it one.
		/// </summary>
		public DesignSurface()
		{
			dropTarget = new FieldDropTarget();
			canvas = new SurfaceCanvas(dropTarget);
			pageHost = new ControlHost();
			pageHost.Dock = DockStyle.Fill;
			pageHost.BackColor = Color.DarkGray;
			pageHost.ShowsPage = true;
			dropTarget.Attach(canvas, pageHost);
			canvas.Observer = new PdfFileDropTarget(this);
			pageHost.Root = canvas;

			strip = new PageThumbnailStrip();
			stripHost = new ControlHost();
			stripHost.Dock = DockStyle.Left;
			stripHost.Width = 24 + 2 * ControlHost.Gap;
			stripHost.BackColor = Color.Gray;
			stripHost.Root = strip;
			stripHost.Resize += delegate { UpdateStripSize(); };
			strip.SelectionChanged += delegate(object sender, PageEventArgs e) { ShowPage(e.PageIndex); };

			loader = new PageLoader(new RenderQueue());
			loader.AddPageRenderedHandler(OnPageRendered);
			menuManager = new DotNetBarManager();

			canvas.PointerTool.BoxMoved += OnBoxMoved;
			canvas.PointerTool.BoxActivated += delegate { Raise(editFieldsRequested); };
			canvas.KeyDown += OnCanvasKeyDown;
			pageHost.MouseUp += OnPageHostMouseUp;
			ViewOptions.Instance.AddChangedHandler(OnViewOptionsChanged);

			Controls.Add(pageHost);
			Controls.Add(stripHost);
			UpdateStripSize();
		}

		#region Handlers MainForm adds

		public void AddUndoRequestedHandler(EventHandler handler)
		{
			undoRequested += handler;
		}

		public void AddRedoRequestedHandler(EventHandler handler)
		{
			redoRequested += handler;
		}

		public void AddEditFieldsRequestedHandler(EventHandler handler)
		{
			editFieldsRequested += handler;
		}

		#endregion

		#region Commands

		/// <summary>
		/// Adds a field to the page shown: the user draws its box on the page (a click gives a box
		/// of the default size); the field joins the page when the box is drawn. With
		/// <paramref name="edit"/> the fields are then opened for editing. Without a page nothing
		/// is added.
		/// </summary>
		public void AddField(MergeNode node, bool edit)
		{
			if (currentPage == null || node == null || !currentPage.IsChildAllowed(node))
			{
				return;
			}
			pageHost.Focus();
			dropTarget.BeginCreateNode(node, delegate(object sender, MergeNodeEventArgs e)
			{
				Field field = e.MergeNode as Field;
				if (field != null)
				{
					canvas.PointerTool.Selected = canvas.FindBox(field);
				}
				if (edit)
				{
					Raise(editFieldsRequested);
				}
			});
		}

		/// <summary>
		/// Hides the progress messages.
		/// </summary>
		internal void HideMessages()
		{
			ProgressOverlay.SetVisible(false);
		}

		/// <summary>
		/// Shows the project's pages again, when there is a project.
		/// </summary>
		internal void RefreshIfValid()
		{
			if (project != null)
			{
				// The template is read again too.
				shownKey = null;
				LoadPages();
			}
		}

		/// <summary>
		/// Opens the help file.
		/// </summary>
		internal void OpenHelp()
		{
			try
			{
				Help.ShowHelp(this, StringTable4.GetString(2041806301));
			}
			catch (Exception exception)
			{
				MessageBoxEx.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Gets the page shown, or null.
		/// </summary>
		internal PageNode CurrentPage
		{
			get { return currentPage; }
		}

		/// <summary>
		/// Gets the pages of the project, in the order of the project.
		/// </summary>
		internal IList<PageNode> Pages
		{
			get { return pages.AsReadOnly(); }
		}

		/// <summary>
		/// Gets the lightweight page surface (for the host and tests).
		/// </summary>
		internal SurfaceCanvas Canvas
		{
			get { return canvas; }
		}

		internal ControlHost PageHost
		{
			get { return pageHost; }
		}

		/// <summary>
		/// Gets the field whose box is selected, or null.
		/// </summary>
		internal Field SelectedField
		{
			get
			{
				FieldBox box = canvas.PointerTool.Selected;
				return box != null ? box.Field : null;
			}
		}

		internal PageThumbnailStrip Strip
		{
			get { return strip; }
		}

		internal FieldDropTarget DropTarget
		{
			get { return dropTarget; }
		}

		#endregion

		#region Project

		protected override void OnActiveModelChanged()
		{
			ProjectStatus model = GetActiveModel();
			Project next = model != null ? model.Project : null;
			if (next != project)
			{
				if (project != null)
				{
					project.Dirty -= OnProjectDirty;
				}
				project = next;
				if (project != null)
				{
					project.Dirty += OnProjectDirty;
				}
				currentPage = null;
			}
			LoadPages();
		}

		/// <summary>
		/// Undo and redo put new nodes in place of the project's tree; the view takes them up
		/// when the scope ends.
		/// </summary>
		internal override IDisposable CreateUpdateScope()
		{
			return new ReloadScope(this);
		}

		private void OnProjectDirty(object sender, DirtyEventArgs e)
		{
			if (!e.Updating)
			{
				LoadPages();
			}
		}

		/// <summary>
		/// Collects the project's pages and shows the one shown before (the first when it is
		/// gone).
		/// </summary>
		private void LoadPages()
		{
			pages.Clear();
			if (project != null)
			{
				project.VisitChildren<object>(delegate(MergeNode child, object data)
				{
					PageNode page = child as PageNode;
					if (page != null)
					{
						pages.Add(page);
					}
					return true;
				}, true, null);
			}
			int index = currentPage != null ? IndexOfPage(currentPage) : -1;
			strip.PageCount = pages.Count;
			ShowPage(index >= 0 ? index : 0, true);
		}

		/// <summary>
		/// A page of the same place after undo is another node; it is found by its path in the tree.
		/// </summary>
		private int IndexOfPage(PageNode page)
		{
			int index = pages.IndexOf(page);
			if (index < 0)
			{
				string path = NodePath(page);
				index = pages.FindIndex(delegate(PageNode p) { return NodePath(p) == path; });
			}
			return index;
		}

		private static string NodePath(MergeNode node)
		{
			string path = string.Empty;
			for (MergeNode n = node; n != null; n = n.Parent)
			{
				path = n.Name + "/" + path;
			}
			return path;
		}

		private void ShowPage(int index)
		{
			ShowPage(index, false);
		}

		/// <summary>
		/// Shows a page: its fields' boxes at once, the page itself when its template is loaded.
		/// </summary>
		private void ShowPage(int index, bool reload)
		{
			PageNode page = index >= 0 && index < pages.Count ? pages[index] : null;
			if (page == currentPage && !reload)
			{
				return;
			}
			dropTarget.CancelCreate();
			FieldBox selected = canvas.PointerTool.Selected;
			string selectedPath = selected != null && selected.Field != null ? NodePath(selected.Field) : null;
			currentPage = page;
			dropTarget.Node = page;
			if (index >= 0 && index < pages.Count && strip.CurrentPage != index)
			{
				strip.CurrentPage = index;
			}
			canvas.Template = null;
			canvas.Template = page;
			// Without a page there is nothing to show; dropping a PDF adds pages.
			canvas.Visible = page != null;
			canvas.PointerTool.Selected = FindBox(selectedPath);
			string key = page != null ? NodePath(page) + "|" + page.Path.Text + "|" + page.PageIndex : null;
			if (page != null && (key != shownKey || canvas.Page == null))
			{
				shownKey = key;
				loader.RenderPage(new PageRenderRequest(page, page.PageIndex));
			}
			else if (page != null)
			{
				// The same template page is shown again (after a change to the project): only
				// the boxes are laid out anew.
				canvas.Refresh();
			}
			else
			{
				shownKey = null;
				canvas.Page = null;
				if (pageHost.PageImage != null)
				{
					pageHost.PageImage.Dispose();
					pageHost.PageImage = null;
				}
				canvas.Refresh();
			}
		}

		/// <summary>
		/// Finds the box of the field at a path in the tree; the field may be another node after
		/// undo.
		/// </summary>
		private FieldBox FindBox(string path)
		{
			if (path != null)
			{
				foreach (ControlBase child in canvas.Children)
				{
					FieldBox box = child as FieldBox;
					if (box != null && box.Field != null && NodePath(box.Field) == path)
					{
						return box;
					}
				}
			}
			return null;
		}

		private void OnPageRendered(object sender, NodeChangedEventArgs e)
		{
			TemplateOwner owner = e.GetOwner();
			if (owner.GetNode() != currentPage)
			{
				return;
			}
			TcPage page = e.GetFlag() ? owner.GetDocument().Pages[e.GetIndex()] : null;
			canvas.Page = page;
			canvas.Refresh();
			Image old = pageHost.PageImage;
			pageHost.PageImage = page != null ? page.Render(72) : null;
			if (old != null)
			{
				old.Dispose();
			}
			pageHost.Invalidate();
		}

		#endregion

		#region Input

		private void OnBoxMoved(object sender, BoxEventArgs e)
		{
			FieldBox box = e.Box as FieldBox;
			if (box != null && box.Field != null)
			{
				canvas.PlaceFieldAt(box.Field, e.Bounds);
				canvas.Refresh();
			}
		}

		private void OnCanvasKeyDown(object sender, KeyInputEventArgs e)
		{
			if (SurfaceKeys.IsCancel(e.KeyData))
			{
				dropTarget.CancelCreate();
			}
			else if (SurfaceKeys.IsUndo(e.KeyData))
			{
				Raise(undoRequested);
			}
			else if (SurfaceKeys.IsRedo(e.KeyData))
			{
				Raise(redoRequested);
			}
		}

		/// <summary>
		/// The right button opens the commands of the field under the pointer, or of the page.
		/// </summary>
		private void OnPageHostMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right || currentPage == null || dropTarget.IsCreating)
			{
				return;
			}
			Point point = pageHost.ToRoot(e.Location);
			PopupMenuItem menu = new PopupMenuItem();
			FieldBox box = canvas.HitTest(point) as FieldBox;
			if (box != null && box.Field != null)
			{
				canvas.PointerTool.Selected = box;
				AddFieldCommands(menu, box.Field);
			}
			else
			{
				dropTarget.DropDown(menu);
			}
			if (menu.ItemCount > 0)
			{
				menu.ShowAt(pageHost.PointToScreen(e.Location), menuManager);
			}
		}

		/// <summary>
		/// Puts the commands the field's definition offers into the menu.
		/// </summary>
		partial void AddNodeCommands(PopupMenuItem menu, Field field);

		private void AddFieldCommands(PopupMenuItem menu, Field field)
		{
			AddNodeCommands(menu, field);
		}

		/// <summary>
		/// Drawing the fields' alignment is a view option: the page is painted again when it
		/// changes.
		/// </summary>
		private void OnViewOptionsChanged(object sender, EventArgs e)
		{
			pageHost.Invalidate();
		}

		private void UpdateStripSize()
		{
			strip.Size = new Size(24, Math.Max(0, stripHost.ClientSize.Height - 2 * ControlHost.Gap));
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Adds the pages of the dropped PDF files to the project: to its output document when it
		/// has one, else to the project itself.
		/// </summary>
		internal void AddPdfFiles(string[] files)
		{
			if (project == null)
			{
				return;
			}
			MergeNode container = ProjectCommands.GetOutputDocument(project);
			if (container == null)
			{
				container = project;
			}
			project.BeginUpdate();
			try
			{
				foreach (string file in files)
				{
					int count = TemplateNode.GetPageCount(project, file, null);
					for (int index = 0; index < count; index++)
					{
						GarbeNo.PDFMergician.Core.Page page = new GarbeNo.PDFMergician.Core.Page(file);
						page.PageIndex = index;
						container.Children.Add(page);
						page.InitializeFields(project, container.Children.Count - 1, false);
					}
				}
			}
			catch (Exception exception)
			{
				MessageBoxEx.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				project.EndUpdate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ViewOptions.Instance.RemoveChangedHandler(OnViewOptionsChanged);
				if (project != null)
				{
					project.Dirty -= OnProjectDirty;
				}
				if (pageHost.PageImage != null)
				{
					pageHost.PageImage.Dispose();
				}
				menuManager.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Nested types

		private sealed class ReloadScope : IDisposable
		{
			private readonly DesignSurface view;

			internal ReloadScope(DesignSurface view)
			{
				this.view = view;
			}

			public void Dispose()
			{
				view.LoadPages();
			}
		}

		/// <summary>
		/// Takes PDF files dropped on the page.
		/// </summary>
		private sealed class PdfFileDropTarget : FileDropTarget
		{
			private readonly DesignSurface view;

			internal PdfFileDropTarget(DesignSurface view)
				: base(null)
			{
				this.view = view;
			}

			protected override bool CanAcceptFiles(string[] files)
			{
				foreach (string file in files)
				{
					if (!string.Equals(Path.GetExtension(file), ".pdf", StringComparison.OrdinalIgnoreCase))
					{
						return false;
					}
				}
				return true;
			}

			protected override void OnFilesDropped(string[] files)
			{
				view.AddPdfFiles(files);
			}
		}

		#endregion
	}
}
