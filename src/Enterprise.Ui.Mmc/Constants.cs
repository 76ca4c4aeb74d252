/*
 * Shared one-byte buffer returned as the custom data that MmcControlHost saves.
 */
using System;

namespace Enterprise.Ui.Mmc {
  public static class Constants {
    public static readonly Byte[] EmptyCustomData = new Byte[1];
  }
}
