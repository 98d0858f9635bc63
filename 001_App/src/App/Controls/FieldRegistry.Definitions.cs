using System;
using System.Collections.Generic;
using System.Reflection;
using App.Forms.Pickers;
using GarbeNo.PDFMergician.Core;
using PageMaps;
using Image = System.Drawing.Image;

namespace App.Controls
{
    public static partial class FieldRegistry
    {
        private static List<FieldDefinitionBase> _definitions;

        /// <summary>
        /// Gets one instance of every definition in this registry, made on first use.
        /// </summary>
        public static IList<FieldDefinitionBase> Definitions
        {
            get
            {
                if (_definitions == null)
                {
                    var definitions = new List<FieldDefinitionBase>();
                    foreach (Type type in typeof(FieldRegistry).GetNestedTypes(BindingFlags.Public))
                    {
                        if (!type.IsAbstract && typeof(FieldDefinitionBase).IsAssignableFrom(type))
                        {
                            definitions.Add((FieldDefinitionBase)Activator.CreateInstance(type));
                        }
                    }
                    _definitions = definitions;
                }
                return _definitions.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the definition of a node, or null when no definition stands for its type.
        /// </summary>
        public static FieldDefinitionBase GetDefinition(MergeNode node)
        {
            foreach (FieldDefinitionBase definition in Definitions)
            {
                if (definition.MatchesNode(node, NodeFilter.All))
                {
                    return definition;
                }
            }
            return null;
        }

        public abstract partial class FieldDefinitionBase
        {
            /// <summary>
            /// A type matches when it is (or derives from) one of the node types the definition
            /// names, and the filter lets it through: the field filter only fields.
            /// </summary>
            internal bool MatchesType(Type type, NodeFilter filter)
            {
                if (filter == NodeFilter.Fields && !typeof(Field).IsAssignableFrom(type))
                {
                    return false;
                }
                foreach (TMergeNodeAttribute attribute in _nodeTypes.Value)
                {
                    if (attribute.NodeType.IsAssignableFrom(type))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Gets the icons of this definition.
            /// </summary>
            internal virtual Image[] Images
            {
                get { return new Image[] { Icon16x16 }; }
            }

            /// <summary>
            /// Gets the icon of a node of this definition in a state.
            /// </summary>
            public virtual Image GetImageFor(MergeNode node, ToggleState state)
            {
                return Icon16x16;
            }
        }
    }
}
