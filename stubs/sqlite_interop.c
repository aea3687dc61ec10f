/*
 * Stand-in for SQLite.Interop.dll, the native library of System.Data.SQLite 1.0.111, which the
 * package serves for no Arm machine. The plain sqlite3_* calls resolve in the machine's libsqlite3;
 * only the *_interop functions that the site reaches are written here, handing on to it.
 */
#include <sqlite3.h>
#include <string.h>

/* The EF6 provider's INSERT and UPDATE statements call last_rows_affected(). */
static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

int sqlite3_open_interop(const char *filename, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(filename, db, flags, vfs);
    if (rc == SQLITE_OK)
        sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
    return rc;
}

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt,
                            const char **rest, int *restBytes)
{
    int rc = sqlite3_prepare_v2(db, sql, bytes, stmt, rest);
    *restBytes = *rest ? bytes - (int)(*rest - sql) : 0;
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close(db); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }

/* The text functions give the length in bytes beside the UTF-8 text. */
static const char *with_length(const char *text, int *len)
{
    *len = text ? (int)strlen(text) : 0;
    return text;
}

const char *sqlite3_errmsg_interop(sqlite3 *db, int *len) { return with_length(sqlite3_errmsg(db), len); }

const char *sqlite3_column_name_interop(sqlite3_stmt *stmt, int i, int *len)
{
    return with_length(sqlite3_column_name(stmt, i), len);
}

const char *sqlite3_column_decltype_interop(sqlite3_stmt *stmt, int i, int *len)
{
    return with_length(sqlite3_column_decltype(stmt, i), len);
}

const char *sqlite3_bind_parameter_name_interop(sqlite3_stmt *stmt, int i, int *len)
{
    return with_length(sqlite3_bind_parameter_name(stmt, i), len);
}

const unsigned char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int i, int *len)
{
    const unsigned char *text = sqlite3_column_text(stmt, i);
    *len = sqlite3_column_bytes(stmt, i);
    return text;
}
