using System;

namespace Enterprise.Common.Aop {
  /// <summary>
  /// Marks a parameter that must not be empty; the aspect's weaver is no part of this build.
  /// </summary>
  [AttributeUsage( AttributeTargets.Parameter )]
  public sealed class NotEmptyAttribute : Attribute {
  }
}
