namespace Qualerex.CompositeUI.Common
{
    /// <summary>
    /// Marks a view of a composite module.
    /// </summary>
    public interface ICustomView
    {
    }
}
