using Lorrovex.Nexus.Wire.Contracts;

// Turns <id>=<json> arguments into upsert ops and bare <id> arguments into delete ops on one
// collection, and prints each op from its own fields.
if (args.Length == 0)
{
    Console.Error.WriteLine("usage: example <collection> <id>=<json> [<id>=<json> | <id>] ...");
    return 2;
}

var collection = args[0];
foreach (var arg in args.Skip(1))
{
    var split = arg.IndexOf('=');
    if (split < 0)
    {
        var delete = DocumentWireWriteOp.ForDelete(collection, arg);
        Console.WriteLine($"{delete.Kind} {delete.CollectionName}/{delete.DocumentId}");
        continue;
    }

    var entry = new DocumentWireDocumentEntry(arg[..split], arg[(split + 1)..]);
    var upsert = DocumentWireWriteOp.ForUpsertUtf8(collection, entry.DocumentId, entry.ResolveUtf8());
    Console.WriteLine($"{upsert.Kind} {upsert.CollectionName}/{upsert.DocumentId} {upsert.UpsertUtf8Bytes.Length} bytes");
}

return 0;
