/*
 * Handles a page node on the design surface. It creates a new node from a rectangle the user
 * draws, and it offers a paste entry when the clipboard holds a field the page accepts. Creation
 * has two steps: BeginCreateNode stores the action and turns on the draw tool, then
 * OnRectangleDrawn turns the tool off and runs the stored action with the drawn bounds.
 * CancelCreate drops the stored action.
 */
using System;
using System.Drawing;
using App.Editors;
using App.Exporting.Events;
using App.Exporting.Paths;
using App.Forms.Pickers;
using App.Resources;
using Controls;
using PageMaps;
using GarbeNo.PDFMergician.Core;
using Visuals;
using PdfRectangle = TallComponents.PDF.Rectangle;
using Rectangle = System.Drawing.Rectangle;

namespace Handlers
{
    /// <summary>
    /// Creates and pastes fields on a page node
    /// </summary>
    public partial class FieldDropTarget : NodeHandler<PageNode>
    {
        private DesignSurface _surface;
        private RectangleTool _drawTool;
        private CompositeControl _target;
        private EventHandler<RectangleEventArgs> _pendingCreate;

        public override CompositeControl Target
        {
            get { return _target; }
        }

        public void BeginCreateNode(MergeNode node, EventHandler<MergeNodeEventArgs> nodeCreated)
        {
            // The closure captures node and nodeCreated, so a second BeginCreateNode before
            // drawing replaces the first request. The drawn bounds are flipped into PDF space with
            // the surface height and stored on the node. Only after that is the node added to the
            // page and the callback raised.
            _pendingCreate = (sender, e) =>
            {
                Rectangle bounds = e.Bounds;
                double height = _surface.Size.Height;
                PdfRectangle pdfBounds = new PdfRectangle(bounds.Left, height - bounds.Bottom, bounds.Width, bounds.Height);
                SetNodeBounds(node, pdfBounds);
                Node.Children.Add(node);
                nodeCreated(this, new MergeNodeEventArgs(node));
            };
            _drawTool.Active = true;
        }

        public void CancelCreate()
        {
            // With the action cleared, a rectangle drawn later still switches the tool off but
            // creates nothing.
            _pendingCreate = null;
            _drawTool.Active = false;
        }

        protected override void HandleDrop(IContextMenu menu)
        {
            // The paste entry is appended to the menu before the base handler adds its own
            // entries.
            if (CanPasteField)
            {
                ((IMenuEntry)menu).AppendSubItems(menu.CreateItemWithImage(
                    StringDecryptor.DecodeString(2041806079),
                    LocalizedResources.PasteField,
                    LocalizedResources.PasteFieldImage,
                    (sender, e) => PasteField()));
            }
            base.HandleDrop(menu);
        }

        #region Private methods

        private bool CanPasteField
        {
            get
            {
                PageNode page = Node as PageNode;
                if (page == null)
                {
                    return false;
                }
                // The clipboard is read here and read again in PasteField, so the field pasted is
                // whatever the clipboard holds when the entry is clicked.
                Field field = NodeClipboard.PasteNode() as Field;
                return field != null && page.IsChildAllowed(field);
            }
        }

        private void PasteField()
        {
            PageNode page = Node as PageNode;
            if (page != null)
            {
                Field field = NodeClipboard.PasteNode() as Field;
                if (field != null && page.IsChildAllowed(field))
                {
                    // The field is renamed through the page children's UniqueName before it is
                    // added to them.
                    field.Name = page.Children.UniqueName(field.Name);
                    page.Children.Add(field);
                }
            }
        }

        private void OnRectangleDrawn(object sender, RectangleEventArgs e)
        {
            // The tool is switched off before the action runs, so an action that starts another
            // creation can turn it back on.
            _drawTool.Active = false;
            if (_pendingCreate != null)
            {
                _pendingCreate(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Reports the inner control's content size but keeps its own Size field, separate from the
        /// inner control's size.
        /// </summary>
        private class ProxyPageBox : CompositeControl
        {
            private readonly CompositeControl _inner;
            private Size _size;

            public ProxyPageBox(CompositeControl inner)
            {
                _inner = inner;
            }

            public override Size ContentSize
            {
                get { return _inner.ContentSize; }
            }

            public override Size Size
            {
                get { return _size; }
                set { _size = value; }
            }
        }
    }
}
