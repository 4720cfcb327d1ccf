/*
 * Shared delegate signatures and enumerations for the GUI: callbacks that close forms or pass
 * editor lines and text, session start/stop handlers, and fixed value sets for object kinds,
 * storage engines, row operations and user privileges.
 */
using System;

namespace MyWinGUI
{
	public delegate void NotifyClose();
	public delegate void CloseForm();
	public delegate void UpdateEditor(string[] lines);
	public delegate void CloseEditor(string [] lines);
	public delegate void SendText(string text);
	
	/// <summary>
	/// Null is the first member, so it is the default value of an uninitialized field of this type.
	/// </summary>
	public enum MyObjectType
	{
		Null,
		Database,
		Table,
		View,
		Index,
		StoredProc,
		Trigger,
		User,
	}

	//storage engine extensions: MyISAM, InnoDB, MEMORY, BerkleyDB, BLACKHOLE, EXAMPLE, ARCHIVE, CSV and Other
	public enum DbEngine
	{
		MyISAM,
		InnoDB,
		MEMORY,
		BerkleyDB,
		BLACKHOLE,
		EXAMPLE,
		ARCHIVE,
		CSV,
		Other,
	}

	public enum OpCode {
		INSERT, DELETE, UPDATE
	}

	public delegate void SessionStart(object sender, EventArgs e);
	public delegate void SessionStop (object sender, EventArgs e);

	/// <summary>
	/// Members use underscores where the matching privilege words are separated by spaces.
	/// </summary>
	public enum UserPrivilege
	{
		ALL,
		ALTER,
		ALTER_ROUTINE,
		CREATE,
		CREATE_ROUTINE,
		CREATE_TEMPORARY_TABLES,
		CREATE_USER,
		CREATE_VIEW,
		DELETE,
		DROP,
		EXECUTE,
		FILE,
		INDEX,
		INSERT,
		LOCK_TABLES,
		PROCESS,
		REFERENCES,
		RELOAD,
		REPLICATION_CLIENT,
		REPLICATION_SLAVE,
		SELECT,
		SHOW_DATABASES,
		SHOW_VIEW,
		SHUTDOWN,
		SUPER,
		UPDATE,
		USAGE,
		GRANT_OPTION,
	}
	
}
