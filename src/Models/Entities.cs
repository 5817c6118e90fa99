/*
 * Three empty abstract bases that Assemblies uses to group discovered types.
 */
namespace Garmerio.Core.Models
{
    public abstract class SystemEntity
    {
    }

    public abstract class Entity
    {
    }

    public abstract class Report
    {
    }
}
