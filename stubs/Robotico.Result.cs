// Stand-in for the Robotico.Result package, which no registry here serves.
// Type declarations only: the library returns these types and calls no member of them.

namespace Robotico.Result;

/// <summary>The outcome of an operation.</summary>
public class Result;

/// <summary>The outcome of an operation that yields a value.</summary>
public class Result<T>;
