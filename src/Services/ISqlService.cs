/*
 * Takes the discovered type lists per category and offers asynchronous object creation and
 * default-settings generation.
 */
using System;
using System.Threading.Tasks;

namespace Garmerio.Core.Services
{
    public interface ISqlService
    {
        void SetSystemTypes(Type[] types);

        void SetTypes(Type[] types);

        void SetReportTypes(Type[] types);

        Task CreateObjects();

        Task GenerateDefaultSettings(IEntityService entity);
    }
}
