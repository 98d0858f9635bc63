/*
 * Keeps a page's form widgets and fields as a layer that works on a lazily made clone of the page
 * instead of the page itself. Most members create the clone on first need through EnsureClone,
 * which also builds a map from full field name to Field; read-only members skip cloning when the
 * page has no widgets. Prepare and Merge flatten or drop widgets by their persistency, Apply
 * rebinds widget fields through the target document, and Render moves the remaining Default
 * widgets onto a target page and into the document's fields. Added and flattened shapes land in
 * the clone's overlay, which enumeration yields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using App.TextFitting;
using GarbeNo.PDFMergician.Core;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;
using Field = TallComponents.PDF.Forms.Fields.Field;
using Page = TallComponents.PDF.Page;
using Widget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace Bindings
{
    internal sealed class FieldLayer : IEnumerable<Shape>, IEnumerable, IFieldLayer, ILayerBase
    {
        /// <summary>
        /// Used when copying a layer's existing clone; EnsureClone uses WorkingCloneSettings
        /// instead.
        /// </summary>
        private const PageCloneSettings CopyCloneSettings = (PageCloneSettings)6;
        private const PageCloneSettings WorkingCloneSettings = (PageCloneSettings)12;

        private Page page;
        /// <summary>
        /// Null until first needed; once set, widget and overlay changes go to it rather than to
        /// page.
        /// </summary>
        private Page clone;
        /// <summary>
        /// Full field name to Field, built from the clone's widgets; null while clone is null.
        /// </summary>
        private Dictionary<string, Field> fields;

        internal FieldLayer(Page page)
        {
            this.page = page;
        }

        /// <summary>
        /// When the source already has a clone, the copy gets a clone of that clone and its own
        /// field map; otherwise the copy clones lazily from the shared page.
        /// </summary>
        private FieldLayer(FieldLayer other)
        {
            this.page = other.page;
            if (other.clone != null)
            {
                this.clone = other.clone.Clone(CopyCloneSettings);
                this.fields = BuildFieldMap(this.clone);
            }
        }

        /// <summary>
        /// Draws the widget onto the clone's overlay; callers still remove the widget from the
        /// clone and from its field afterwards.
        /// </summary>
        private void FlattenWidget(Widget widget, bool option)
        {
            if (this.clone == null)
            {
                this.EnsureClone();
            }
            widget.Flatten(this.clone.Overlay, option);
        }

        /// <summary>
        /// Flatten widgets are drawn into the overlay and Remove widgets are dropped; both are
        /// collected first and detached afterwards, so the widget collection is not changed while
        /// it is enumerated.
        /// </summary>
        void IFieldLayer.Prepare(bool option, TargetDocument target)
        {
            if (this.clone == null)
            {
                this.EnsureClone();
            }
            List<Widget> handled = new List<Widget>();
            foreach (Widget widget in this.clone.Widgets)
            {
                switch (widget.Persistency)
                {
                    case WidgetPersistency.Flatten:
                        handled.Add(widget);
                        this.FlattenWidget(widget, option);
                        break;
                    case WidgetPersistency.Remove:
                        handled.Add(widget);
                        break;
                }
            }
            Field field;
            foreach (Widget widget in handled)
            {
                field = widget.Field;
                this.clone.Widgets.Remove(widget);
                field.Widgets.Remove(widget);
                // Once a field has lost its last widget, it is passed to target.ᜀᜏ.
                if (field.Widgets.Count == 0)
                {
                    target.ᜀᜏ(field);
                }
            }
        }

        public void Add(Widget widget)
        {
            if (this.clone == null)
            {
                this.EnsureClone();
            }
            this.clone.Widgets.Add(widget);
            // Rebuilding the map makes the new widget's field reachable by name; if a field with
            // the same full name already exists, BuildFieldMap moves the widget onto that field.
            this.fields = BuildFieldMap(this.clone);
        }

        public void Add(Shape shape)
        {
            if (shape != null)
            {
                if (this.clone == null)
                {
                    this.EnsureClone();
                }
                this.clone.Overlay.Add(shape);
            }
        }

        public void RemoveWidget(Widget widget)
        {
            if (this.clone == null)
            {
                this.EnsureClone();
            }
            // Only the clone's collection changes; the widget stays in its field's widget list and
            // the map is not rebuilt.
            this.clone.Widgets.Remove(widget);
        }

        public Field this[string name]
        {
            get
            {
                if (this.clone == null)
                {
                    // With no clone and no widgets on the page there is nothing to find, so null
                    // is returned without cloning.
                    if (this.page.Widgets.Count == 0)
                    {
                        return null;
                    }
                    this.EnsureClone();
                }
                Field field;
                if (this.fields.TryGetValue(name, out field))
                {
                    return field;
                }
                return null;
            }
        }

        public void Render(Page target, PdfDocument document)
        {
            // Only Default widgets move, leaving the clone for target. A field new to document is
            // added as is; when document already has one with that full name, the widget moves to
            // that field, so same-named fields on several pages share one document field.
            // AllWidgets creates the clone whenever it yields a widget, which the removal below
            // needs.
            List<Widget> kept = new List<Widget>();
            foreach (Widget widget in this.AllWidgets)
            {
                if (widget.Persistency == WidgetPersistency.Default)
                {
                    kept.Add(widget);
                }
            }
            Field field;
            foreach (Widget widget in kept)
            {
                this.clone.Widgets.Remove(widget);
                field = widget.Field;
                if (!document.Fields.Contains(field.FullName))
                {
                    document.Fields.Add(field);
                }
                else
                {
                    field.Widgets.Remove(widget);
                    field = document.Fields[field.FullName];
                    field.Widgets.Add(widget);
                }
                target.Widgets.Add(widget);
            }
        }

        void ILayerBase.Apply(TargetDocument target)
        {
            Field original, resolved;
            foreach (Widget widget in this.AllWidgets)
            {
                original = widget.Field;
                resolved = target.ᜁᜂ(original);
                // When target.ᜁᜂ returns a different Field object, the widget is moved over to it.
                if (resolved != original)
                {
                    original.Widgets.Remove(widget);
                    resolved.Widgets.Add(widget);
                }
            }
        }

        ILayerBase ILayerBase.Clone()
        {
            return new FieldLayer(this);
        }

        public bool Equals(ILayerBase other)
        {
            // Identity equality: two FieldLayer instances are equal only when they are the same
            // object, which matches the default hash below.
            return other == this;
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as ILayerBase);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        ///
        /// Gets all the underlying widgets.
        ///
        internal IEnumerable<Widget> AllWidgets
        {
            get
            {
                if (this.clone == null)
                {
                    if (this.page.Widgets.Count == 0)
                    {
                        yield break;
                    }
                    this.EnsureClone();
                }
                foreach (Widget widget in this.clone.Widgets)
                {
                    yield return widget;
                }
            }
        }

        public void VisitWidgets<T>(ObjectVisitor<Widget, T> visitor, T argument)
        {
            // Widgets are copied into a list first, so the visitor can add or remove widgets
            // without disturbing the iteration.
            List<Widget> widgets = new List<Widget>(this.AllWidgets);
            foreach (Widget widget in widgets)
            {
                visitor.Invoke(widget, argument);
            }
        }

        public IEnumerable<ValueField> Values
        {
            get
            {
                if (this.clone == null)
                {
                    if (this.page.Widgets.Count == 0)
                    {
                        yield break;
                    }
                    this.EnsureClone();
                }
                // Yields each value field that has a calculate JavaScript action once, even when
                // several widgets share it, in the clone's widget order.
                List<Field> seen = new List<Field>();
                foreach (Widget widget in this.clone.Widgets)
                {
                    ValueField field = widget.Field as ValueField;
                    if (field == null || field.CalculateAction == null || field.CalculateAction.JavaScript == null || seen.Contains(field))
                    {
                        continue;
                    }
                    seen.Add(field);
                    yield return field;
                }
            }
        }

        public Orientation Orientation
        {
            get
            {
                return this.page.Orientation;
            }
        }

        public void Merge(TargetDocument target, bool option)
        {
            this.EnsureClone();
            List<Widget> flattened = new List<Widget>();
            ValueField field, targetField;
            foreach (Widget widget in this.AllWidgets)
            {
                // A Flatten widget is flattened only when the target has a value field with the
                // same full name whose Value differs by != from this one; other Flatten widgets
                // stay as widgets.
                if (widget.Persistency == WidgetPersistency.Flatten)
                {
                    field = widget.Field as ValueField;
                    if (field != null)
                    {
                        targetField = target.ᜁᜄ(((Field)field).FullName) as ValueField;
                        if (targetField != null && field.Value != targetField.Value)
                        {
                            this.FlattenWidget(widget, option);
                            flattened.Add(widget);
                        }
                    }
                }
            }
            Field owner;
            foreach (Widget widget in flattened)
            {
                owner = widget.Field;
                this.clone.Widgets.Remove(widget);
                owner.Widgets.Remove(widget);
                // A field with no widgets left is dropped from the name map, so the indexer no
                // longer finds it.
                if (owner.Widgets.Count == 0)
                {
                    this.fields.Remove(owner.FullName);
                }
            }
        }

        bool ILayerBase.Static
        {
            get
            {
                return false;
            }
        }

        void ILayerBase.Attach(Page target)
        {
        }

        private void EnsureClone()
        {
            // Guarded, so repeat calls keep the first clone and its map.
            if (this.clone == null)
            {
                this.clone = this.page.Clone(WorkingCloneSettings);
                this.fields = BuildFieldMap(this.clone);
            }
        }

        private static Dictionary<string, Field> BuildFieldMap(Page source)
        {
            // Widgets whose fields share a full name are merged onto the first Field seen: widgets
            // w1 and w2 with distinct Field objects both named "total" end with w2 moved to w1's
            // field and one map entry, "total".
            Dictionary<string, Field> map = new Dictionary<string, Field>();
            Field existing;
            foreach (Widget widget in source.Widgets)
            {
                if (map.TryGetValue(widget.Field.FullName, out existing))
                {
                    widget.Field.Widgets.Remove(widget);
                    existing.Widgets.Add(widget);
                }
                else
                {
                    map[widget.Field.FullName] = widget.Field;
                }
            }
            return map;
        }

        IEnumerator<Shape> IEnumerable<Shape>.GetEnumerator()
        {
            // Yields the clone's overlay shapes, such as flattened widgets and added shapes;
            // before a clone exists it yields nothing.
            if (this.clone != null)
            {
                foreach (Shape shape in this.clone.Overlay)
                {
                    yield return shape;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Shape>)this).GetEnumerator();
        }
    }
}
