/*
 * Registers the system, data and report types found in the assemblies with the SQL service, then,
 * when syncing, creates database objects and generates default settings, blocking until both
 * finish.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garmerio.Core.Models;
using Garmerio.Core.Models.Attributes;
using Garmerio.Core.Services;

namespace Garmerio.Core
{
    public class DataSynchronizer
    {
        readonly ISqlService sql;

        readonly IEntityService entity;

        public DataSynchronizer(ISqlService sql, IEntityService entity)
        {
            this.sql = sql;
            this.entity = entity;
        }

        public void Run(bool doSync = true)
        {
            Task task;
            bool done = false;

            var assemblies = Assemblies.GetAssemblies();
            sql.SetSystemTypes(Assemblies.GetSystemTypes(assemblies));
            sql.SetTypes(Assemblies.GetDataTypes(assemblies));
            
            // Report types that carry DoNotSync directly, not inherited, are left out.
            sql.SetReportTypes(Assemblies.GetReportTypes(assemblies)
                .Where(t => !t.GetCustomAttributes(typeof(DoNotSync), false).Any()).ToArray());
            
            if (!doSync)
            {
                return;
            }

            task = sql.CreateObjects();
            task.GetAwaiter().OnCompleted(() =>
            {
                // Default settings are generated only after successful object creation; otherwise
                // the faulted or cancelled task is kept so its exception surfaces below.
                task = task.IsCompletedSuccessfully ? Task.Run(() => sql.GenerateDefaultSettings(entity)) : task;
                task.GetAwaiter().OnCompleted(() =>
                {
                    done = true;
                });
            });
            // Volatile.Read makes the flag set by the continuation visible to this polling loop.
            while (!Volatile.Read(ref done))
            {
                Thread.Sleep(250);
            }
            // Rethrows any exception from whichever task ran last.
            task.GetAwaiter().GetResult();
        }
    }
}
