// Stand-in for the storage engine's relational package LorrovexDb, which no registry here serves.
// The engine is not rebuilt here: type declarations only, because the library calls no member.

namespace LorrovexDb;

/// <summary>A live relational database.</summary>
public sealed class LorrovexLiveDatabase;

/// <summary>A batch of replication frames.</summary>
public sealed class LorrovexReplicationFrameBatch;

/// <summary>The replication watermark.</summary>
public sealed class LorrovexReplicationWatermark;

/// <summary>The predicate of a bulk delete.</summary>
public sealed class LorrovexBulkDeletePredicate;

/// <summary>One row.</summary>
public sealed class LorrovexRowRecord;

/// <summary>What an upsert did.</summary>
public sealed class LorrovexUpsertOutcome;

/// <summary>What a row count counts.</summary>
public sealed class LorrovexRowCountSpec;

/// <summary>A batch of rows.</summary>
public sealed class LorrovexRowBatch;

/// <summary>Options of a row stream.</summary>
public sealed class LorrovexRowStreamOptions;

/// <summary>A row filter.</summary>
public sealed class LorrovexRowFilterSpec;

/// <summary>An index seek.</summary>
public sealed class LorrovexIndexSeekSpec;
