// Stand-in for the storage engine's LorrovexWire package, which no registry here serves.
// The engine is not rebuilt here: type declarations only, because the library calls no member.

namespace LorrovexWire;

/// <summary>A cell value on the wire.</summary>
public readonly struct LorrovexCellValue;
