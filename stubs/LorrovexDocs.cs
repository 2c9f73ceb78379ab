// Stand-in for the storage engine's document package LorrovexDocs, which no registry here serves.
// The engine is not rebuilt here: type declarations only, because the library calls no member.

namespace LorrovexDocs;

/// <summary>Notice of a durable document commit.</summary>
public sealed class LorrovexDocsCommitNotice;

/// <summary>Notice that a storage compaction completed.</summary>
public sealed class LorrovexStorageCompactionNotice;

/// <summary>Notice from the persistence layer.</summary>
public sealed class LorrovexPersistenceNotice;

/// <summary>A query on one secondary-indexed field.</summary>
public sealed class LorrovexIndexedFieldQuery;

/// <summary>Snapshot of the database catalog.</summary>
public sealed class LorrovexDatabaseCatalogSnapshot;

/// <summary>Snapshot taken when the engine is quiesced for a backup.</summary>
public sealed class LorrovexDocsBackupQuiesceSnapshot;

/// <summary>One document of a collection as UTF-8.</summary>
public sealed class LorrovexCollectionUtf8Entry;

/// <summary>The value of one projected field.</summary>
public sealed class LorrovexProjectedFieldValue;

/// <summary>The journal's replication watermark.</summary>
public sealed class LorrovexJournalReplicationWatermark;

/// <summary>One committed transaction of the journal.</summary>
public sealed class LorrovexJournalCommitRecord;
