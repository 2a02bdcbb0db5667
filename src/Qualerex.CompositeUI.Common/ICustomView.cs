/*
 * An empty marker interface that declares no members.
 */
namespace Qualerex.CompositeUI.Common
{
    public interface ICustomView
    {
    }
}
