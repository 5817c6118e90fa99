/*
 * An empty interface that ISqlService receives when generating default settings.
 */
namespace Garmerio.Core.Services
{
    public interface IEntityService
    {
    }
}
