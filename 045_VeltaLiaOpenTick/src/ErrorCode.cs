/*
 * Names the numeric codes an OTError can carry; members without an explicit value count up from
 * the one before, so OT_ERR_NOT_LOGGED_IN is 1002.
 */
namespace VeltaLia.OpenTick
{
	// error codes
	enum ErrorCode
	{
		OT_ERR_INCORRECT_LOGIN	= 1001,
		OT_ERR_NOT_LOGGED_IN,
		OT_ERR_NO_DATA,
		OT_ERR_INVALID_CANCEL_ID,
		OT_ERR_INVALID_INTERVAL,
		OT_ERR_NO_LICENSE,
		OT_ERR_LIMIT_EXCEEDED,
		OT_ERR_DUPLICATE_REQUEST,
		OT_ERR_INACTIVE_ACCOUNT,
		OT_ERR_LOGGED_IN,
		OT_ERR_BAD_REQUEST,
		OT_ERR_NO_HIST_PACKAGE,
		/// <summary>
		/// A new range starts here, so OT_ERR_CANNOT_CONNECT is 2003 and OT_ERR_BROKEN_CONNECTION
		/// is 2004.
		/// </summary>
		OT_ERR_NO_SOCKETS_DLL	= 2001,
		OT_ERR_SERVER_ERROR,
		OT_ERR_CANNOT_CONNECT,
		OT_ERR_BROKEN_CONNECTION,
		OT_ERR_NO_THREAD,
		OT_ERR_NO_SOCKET,
		OT_ERR_RECEIVE			= 3001
	};
}
