/*
 * Contract for the sink that Log forwards to; Write returns an indent level, which Log.WriteEnter
 * hands to callers for their later leave or exception records. The owner disposes the writer.
 */
using System;

namespace FenteNor.Cafe.Logging
{
  public interface ILogWriter : IDisposable
  {
    #region Properties

    string FileFullName { get; }

    #endregion Properties

    #region Methods

    bool Enabled { get; }

    int Write(
      string message,
      LogImportance logImportance = LogImportance.Info,
      LogIndentChangeKind logIndentChangeKind = LogIndentChangeKind.Unchanged,
      int indentLevel = -1,
      Exception exception = null,
      LogMessageFormat logMessageFormat = LogMessageFormat.OptionDefault
    );

    #endregion Methods
  }
}
