/*
 * Supplies the live database used for read-replica access, inside a Result.
 */
using LorrovexDb;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

public interface IRelationalReadReplicaDatabaseProvider
{
    Result<LorrovexLiveDatabase> GetReadDatabase();
}
