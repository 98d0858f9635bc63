using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using App.Layout;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>Service which finds the potential bindings between available data and form fields.</summary>
    /// <threadsafety static="true" instance="false"/>
	public partial class AutoBindService
	{
        /// <summary>
        /// Milliseconds to wait between each full refresh. Resets each time there is a change.
        /// </summary>
        private const int RefreshDelay = 50;

        /// <summary>
        /// Actions that the background worker takes from the request queue.
        /// </summary>
        private enum AutoBindAction
        {
            None,
            Clear,
            UpdateNodeSet,
            FindBindings,
            Stop
        }

        private event EventHandler<AutoBindEventArgs> bindingsFound;
        private ProjectBase project;
        /// <summary>
        /// These are queued action/node pairs. Access is guarded by a lock on the list itself,
        /// which is also the monitor that is pulsed in Enqueue.
        /// </summary>
        private readonly List<CacheEntry<AutoBindAction, MergeNode>> requests = new List<CacheEntry<AutoBindAction, MergeNode>>();
        private readonly BackgroundWorker worker = new BackgroundWorker();
        private readonly List<IQueryNode> queryNodes = new List<IQueryNode>();
        private readonly List<StandardField> fields = new List<StandardField>();

        /// <summary>Constructs an auto-bind service.</summary>
        public AutoBindService()
        {
            // OnDoWork runs on a thread-pool thread, not on the caller's thread.
            worker.DoWork += OnDoWork;
            worker.WorkerSupportsCancellation = true;
        }

        /// <summary>Occurs when new bindings have been located.</summary>
		public event EventHandler<AutoBindEventArgs> BindingsFound
		{
			add
			{
				// Adding and removing handlers lock on this instance, so concurrent subscriptions
				// do not lose each other.
				lock (this)
				{
					bindingsFound += value;
				}
			}

			remove
			{
				lock (this)
				{
					bindingsFound -= value;
				}
			}
		}

        /// <summary>Gets or sets the project that is auto-bound.</summary>
        public ProjectBase Project
        {
            get { return project; }

            set
            {
                if (project != value)
                {
                    // Remove old event handler
                    if (project != null)
                    {
                        project.Dirty -= OnProjectDirty;
                    }

                    // Adjust project
                    project = value;

                    // Add new event handler
                    if (project != null)
                    {
                        project.Dirty += OnProjectDirty;
                    }

                    // Pending requests for the old project are dropped, then Clear is queued and,
                    // only when there is a new project, UpdateNodeSet follows it. Enqueue takes
                    // this lock again, and Monitor locks are re-entrant.
                    lock (requests)
                    {
                        requests.Clear();

                        // Stop or update current request
                        Enqueue(AutoBindAction.Clear, null);

                        // Update node set, in any case
                        if (project != null)
                        {
                            Enqueue(AutoBindAction.UpdateNodeSet, project);
                        }
                    }
                }
            }
        }

        /// <summary>Initiates potential new bindings, by starting a search.</summary>
        public void Refresh()
        {
            // Mark as dirty; this will cause a scan the next time scanning is scheduled
            Enqueue(AutoBindAction.FindBindings, null);
        }

        private void Enqueue(AutoBindAction action, MergeNode node)
        {
            lock (requests)
            {
                // This runs while the lock is held and before the new request is added.
                DiscardObsolete(action);

                // Add object to pass to background thread
                requests.Add(TupleFactory.MakePair<AutoBindAction, MergeNode>(action, node));

                // Wake up if sleeping
                Monitor.PulseAll(requests);
            }

            // Lazily start background thread
            if (!worker.IsBusy)
            {
                // The worker is started only when it is not already running. A running worker
                // picks up requests from the queue.
                worker.RunWorkerAsync();
            }
        }

        private void OnProjectDirty(object sender, DirtyEventArgs e)
        {
            switch (e.Reason)
            {
                // An add or remove made during a batched update is ignored. The matching EndUpdate
                // queues a single node-set update instead.
                case DirtyReason.ChildAdded:
                case DirtyReason.ChildRemoved:
                    if (!e.Updating)
                    {
                        Enqueue(AutoBindAction.UpdateNodeSet, (MergeNode)sender);
                    }
                    break;
                case DirtyReason.EndUpdate:
                    if (!e.Updating)
                    {
                        Enqueue(AutoBindAction.UpdateNodeSet, (MergeNode)sender);
                    }
                    break;
                default:
                    break;
            }
        }

        private void OnQueryNodeChanged(object sender, EventArgs e)
        {
            // Mark as dirty; this will cause a scan the next time scanning is scheduled
            Enqueue(AutoBindAction.FindBindings, null);
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            StandardField field = sender as StandardField;
            if ((field != null) && IsAutoBindable(field))
            {
                // Mark as dirty; this will cause a scan the next time scanning is scheduled
                Enqueue(AutoBindAction.FindBindings, null);
            }
        }

        private void DetachAll()
        {
            // Handlers are detached before the lists are cleared, so dropped nodes and fields stop
            // calling back.
            foreach (IQueryNode queryNode in queryNodes)
            {
                queryNode.Changed -= OnQueryNodeChanged;
            }
            foreach (StandardField field in fields)
            {
                field.Changed -= OnFieldChanged;
            }
            queryNodes.Clear();
            fields.Clear();
        }

        private void UpdateQueryNodes(MergeNode root)
        {
            // Records all query nodes found
            List<IQueryNode> newQueryNodes = new List<IQueryNode>();
            // The callback collects every IQueryNode and always returns true, so every child is
            // visited.
            root.VisitChildren<object>(delegate(MergeNode child, Object data)
                {
                    IQueryNode queryNode = child as IQueryNode;
                    if (queryNode != null)
                    {
                        newQueryNodes.Add(queryNode);
                    }
                    return true;
                }, true, null);

            // First remove old query nodes that are no longer in the list
            int index = 0;
            // A manual index is used because RemoveAt shifts later items; the index only advances
            // when an item is kept.
            while (index < queryNodes.Count)
            {
                if (!newQueryNodes.Contains(queryNodes[index]))
                {
                    queryNodes[index].Changed -= OnQueryNodeChanged;
                    queryNodes.RemoveAt(index);
                }
                else
                {
                    index += 1;
                }
            }

            // ... and add new ones to the list
            foreach (IQueryNode queryNode in newQueryNodes)
            {
                // Only nodes not already present are subscribed, so no handler is ever attached
                // twice.
                if (!queryNodes.Contains(queryNode))
                {
                    queryNode.Changed += OnQueryNodeChanged;
                    queryNodes.Add(queryNode);
                }
            }
        }

        private void UpdateFields(MergeNode root)
        {
            // Records all standard fields found
            List<StandardField> newFields = new List<StandardField>();
            root.VisitChildren<object>(delegate(MergeNode child, Object data)
                {
                    StandardField field = child as StandardField;
                    if (field != null)
                    {
                        newFields.Add(field);
                    }
                    return true;
                }, true, null);

            // First remove old standard fields that are no longer in the list
            int index = 0;
            // The same keep-or-remove walk as for query nodes: the index only advances when an
            // item is kept.
            while (index < fields.Count)
            {
                if (!newFields.Contains(fields[index]))
                {
                    fields[index].Changed -= OnFieldChanged;
                    fields.RemoveAt(index);
                }
                else
                {
                    index += 1;
                }
            }

            // ... and add new ones to the list
            foreach (StandardField field in newFields)
            {
                // Only fields not already present get a Changed handler, so no handler is attached
                // twice.
                if (!fields.Contains(field))
                {
                    field.Changed += OnFieldChanged;
                    fields.Add(field);
                }
            }
        }

		private void FindBindings()
		{
            // First get a copy of contents that may be accessed by other threads
            List<StandardField> unboundFields = GetUnboundFields();

            List<BindingSuggestion> bindings = new List<BindingSuggestion>();
            // With no unbound fields, nothing is searched, but listeners still receive an empty
            // array.
            if (unboundFields.Count > 0)
            {
                foreach (IQueryNode node in queryNodes)
                {
                    // Suggestions from every query node collect in one list, which is sorted
                    // before it is raised.
                    AddSuggestions(node, unboundFields, bindings);
                }
			}

            // Raise event to listeners
			if (bindingsFound != null)
			{
                // Sort suggestions by degree of confidence with which they are found
                bindings.Sort();

                // Fire event
                bindingsFound(this, new AutoBindEventArgs(bindings.ToArray()));
			}
		}

        private void AddSuggestions(IQueryNode node, List<StandardField> unboundFields, List<BindingSuggestion> suggestions)
        {
            // Find unbound fields directly bound to this type of node
            List<StandardField> relatedFields = GetRelatedFields(node, unboundFields);
            // Nodes with no related unbound fields are skipped without querying them.
            if (relatedFields.Count == 0)
            {
                return;
            }

            // Any exception here ends the search for this node only. Suggestions already added for
            // it are kept, and other nodes are still searched.
            try
            {
                // Obtain a list of queries for the node
                Query[] queries = node.GetQueries(String.Empty, true);
                // The node may return null or an empty array. In both cases this node gives no
                // suggestions.
                if ((queries == null) || (queries.Length == 0))
                {
                    return;
                }

                // Evaluate each query
                foreach (Query query in queries)
                {
                    string expression = query.Text;
                    foreach (StandardField field in relatedFields)
                    {
                        if (NameMatches(field, expression))
                        {
                            suggestions.Add(new BindingSuggestion(field, node, query));
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A match is either the full field name or its short name, compared case-insensitively.
        /// For example, "order.item.price[2]" is cut at its last '[' to "order.item.price", then
        /// after its last '.' to "price". A '[' or '.' at position 0 is not treated as a separator.
        /// </summary>
        private static bool NameMatches(StandardField field, string expression)
        {
            string name = field.Name;
            if (name.Equals(expression, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            string shortName = name;
            int index = shortName.LastIndexOf('[');
            if (index > 0)
            {
                shortName = shortName.Substring(0, index);
            }

            index = shortName.LastIndexOf('.');
            if (index > 0)
            {
                shortName = shortName.Substring(index + 1);
            }

            if (shortName.Equals(expression, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        private List<StandardField> GetUnboundFields()
        {
            List<StandardField> result = new List<StandardField>();
            foreach (StandardField field in fields)
            {
                if (IsAutoBindable(field))
                {
                    // Only fields whose own expression is empty are candidates.
                    result.Add(field);
                }
            }
            return result;
        }

        /// <summary>
        /// Each node is cast to MergeNode, so a query node that is not a MergeNode throws
        /// InvalidCastException.
        /// </summary>
        private static List<StandardField> GetRelatedFields(IQueryNode node, IEnumerable<StandardField> candidates)
        {
            List<StandardField> queryFields = new List<StandardField>();
            foreach (StandardField field in candidates)
            {
                if (field.IsBoundTo((MergeNode)node))
                {
                    queryFields.Add(field);
                }
            }
            return queryFields;
        }

        /// <summary>
        /// A field with a null Expression is never a candidate; only an empty, non-null expression
        /// qualifies.
        /// </summary>
        private static bool IsAutoBindable(StandardField field)
        {
            return (field.Expression != null) && field.Expression.IsEmpty();
        }
	}
}
