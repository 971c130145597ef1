/*
 * Stand-in for Windows' logon: the advapi32.dll and kernel32.dll calls that
 * Sage.Security makes, served from this machine's accounts under Mono.
 * A token is the user's uid, which Mono's WindowsIdentity takes as one.
 */
#include <crypt.h>
#include <errno.h>
#include <pwd.h>
#include <shadow.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_INVALID_PARAMETER 87
#define ERROR_LOGON_FAILURE 1326

/* Refuses a logon type that Windows lacks (2 to 9 but 6), and checks the password against the shadow entry;
 * the domain and provider are ignored. */
int LogonUser(const char *user, const char *domain, const char *password, int logonType, int provider, intptr_t *token)
{
	if (logonType < 2 || logonType > 9 || logonType == 6)
	{
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}

	struct passwd *account = user ? getpwnam(user) : NULL;
	struct spwd *shadow = account ? getspnam(user) : NULL;
	const char *hash = shadow && password ? crypt(password, shadow->sp_pwdp) : NULL;

	if (hash == NULL || strcmp(hash, shadow->sp_pwdp) != 0)
	{
		errno = ERROR_LOGON_FAILURE;
		return 0;
	}
	*token = account->pw_uid;
	return 1;
}

int CloseHandle(intptr_t handle)
{
	return 1;
}

/* Gives the message, in a buffer from malloc, for the logon failure that LogonUser sets. */
int FormatMessage(int flags, intptr_t *source, int messageId, int languageId, char **buffer, int size, intptr_t arguments)
{
	if (messageId != ERROR_LOGON_FAILURE)
		return 0;

	*buffer = strdup("Logon failure: unknown user name or bad password.");
	return (int)strlen(*buffer);
}
