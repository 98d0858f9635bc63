namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Marks a node that holds data-specific children and lets its ancestors decide on them.
    /// </summary>
    public interface ISpecificParentNode
    {
    }

    /// <summary>
    /// Marks a node whose children are merged only when its condition holds.
    /// </summary>
    public interface IConditionNode
    {
    }

    /// <summary>
    /// Marks a node whose children are merged once per record.
    /// </summary>
    public interface IRepeaterNode
    {
    }

    /// <summary>
    /// Marks a node whose children are merged once per group of records.
    /// </summary>
    public interface IGroupingNode
    {
    }
}
