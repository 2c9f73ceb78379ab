namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>How a <see cref="RelationalCellMutationSpec"/> transforms the existing cell.</summary>
public enum RelationalCellMutationKind : byte
{
    /// <summary>Replace the cell wholesale with <see cref="RelationalCellMutationSpec.SetValue"/>.</summary>
    Set = 1,

    /// <summary>Append UTF-8 encoded <see cref="RelationalCellMutationSpec.AppendUtf8"/> bytes to a Utf8String cell.</summary>
    AppendUtf8 = 2,

    /// <summary>Add <see cref="RelationalCellMutationSpec.AddInt32"/> to an Int32/UInt32 cell (wrap arithmetic).</summary>
    AddInt32 = 3,
}
