/*
 * Stand-in for the web page's get_url (a JavaScript library function in the browser build) that
 * site_lock_skript calls through [DllImport("__Internal")]: returns the page's URL, here taken from
 * the environment setting STRANKA_URL (empty when unset). The string is returned in memory from
 * malloc, which the .NET marshaller frees after copying it, as it does for a returned string.
 * Built by src/Assembly-CSharp.csproj into lib__Internal.so beside the assemblies.
 */
#include <stdlib.h>
#include <string.h>

char *get_url(void)
{
	const char *url = getenv("STRANKA_URL");
	return strdup(url ? url : "");
}
