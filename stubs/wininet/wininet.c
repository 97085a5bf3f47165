/*
 * Stand-in for Windows' wininet.dll (built as libwininet.so): the six calls of a plain page
 * download. HttpSendRequest sends one HTTP/1.0 request with the caller's extra headers, through
 * the proxy named by http_proxy (or HTTP_PROXY) when one is set, and keeps the response body for
 * InternetReadFile. A request opened with INTERNET_FLAG_SECURE names an https address, which only
 * the proxy can fetch: this stand-in speaks no TLS itself.
 */
#include <errno.h>
#include <netdb.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

typedef struct Handle
{
    char *host;
    char *verb;
    char *path;
    char *body;
    uint32_t port;
    int secure;
    size_t length;
    size_t offset;
} Handle;

/* A TCP socket connected to host:port with 30-second timeouts, or -1. */
static int connect_to(const char *host, uint32_t port)
{
    struct addrinfo hints = { 0 };
    struct addrinfo *found;
    struct addrinfo *each;
    struct timeval timeout = { 30, 0 };
    char service[16];
    int fd = -1;
    int connected;

    hints.ai_family = AF_UNSPEC;
    hints.ai_socktype = SOCK_STREAM;
    snprintf(service, sizeof service, "%u", (unsigned)port);
    if (getaddrinfo(host, service, &hints, &found) != 0)
    {
        return -1;
    }
    for (each = found; each != NULL && fd < 0; each = each->ai_next)
    {
        fd = socket(each->ai_family, each->ai_socktype, each->ai_protocol);
        if (fd >= 0)
        {
            setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &timeout, sizeof timeout);
            setsockopt(fd, SOL_SOCKET, SO_SNDTIMEO, &timeout, sizeof timeout);
            /* Broken into by a signal (see HttpSendRequest), the connection goes on: connect is
               asked again until it reports the connection made or failed. */
            while ((connected = connect(fd, each->ai_addr, each->ai_addrlen)) != 0 && (errno == EINTR || errno == EALREADY))
            {
            }
            if (connected != 0 && errno != EISCONN)
            {
                close(fd);
                fd = -1;
            }
        }
    }
    freeaddrinfo(found);
    return fd;
}

void *InternetOpen(const char *agent, uint32_t accessType, const char *proxy, const char *proxyBypass,
                   uint32_t flags)
{
    return calloc(1, sizeof(Handle));
}

void *InternetConnect(void *session, const char *server, uint32_t port, const char *user,
                      const char *password, uint32_t service, uint32_t flags, uint32_t context)
{
    Handle *connection = NULL;

    if (session != NULL && server != NULL && server[0] != '\0' && (connection = calloc(1, sizeof(Handle))))
    {
        connection->host = strdup(server);
        connection->port = port != 0 ? port : 80;
    }
    return connection;
}

void *HttpOpenRequest(void *connect, const char *verb, const char *path, const char *version,
                      const char *referer, const char *acceptTypes, uint32_t flags, int32_t context)
{
    Handle *connection = connect;
    Handle *request = NULL;

    if (connection != NULL && connection->host != NULL && (request = calloc(1, sizeof(Handle))))
    {
        request->host = strdup(connection->host);
        request->port = connection->port;
        request->verb = strdup(verb != NULL && verb[0] != '\0' ? verb : "GET");
        request->path = strdup(path != NULL && path[0] != '\0' ? path : "/");
        request->secure = (flags & 0x00800000) != 0; /* INTERNET_FLAG_SECURE */
    }
    return request;
}

int32_t HttpSendRequest(void *request, const char *headers, uint32_t headersLength, uint32_t optional,
                        uint32_t optionalLength)
{
    Handle *handle = request;
    const char *proxy = getenv("http_proxy");
    char proxyHost[256];
    char authority[300];
    char chunk[8192];
    char *message;
    char *response = NULL;
    char *grown;
    size_t used = 0;
    size_t i = 0;
    ssize_t n;
    unsigned proxyPort = 80;
    int length;
    int fd;

    if (proxy == NULL || proxy[0] == '\0')
    {
        proxy = getenv("HTTP_PROXY");
    }
    if (proxy != NULL && proxy[0] != '\0')
    {
        /* "http://host:port/": through a proxy the request names the whole address. */
        proxy = strstr(proxy, "://") != NULL ? strstr(proxy, "://") + 3 : proxy;
        if (sscanf(proxy, "%255[^:/]:%u", proxyHost, &proxyPort) < 1)
        {
            return 0;
        }
    }
    else
    {
        proxy = NULL;
    }
    if (handle == NULL || handle->verb == NULL || (handle->secure && proxy == NULL))
    {
        return 0;
    }
    /* The length is left aside: the marshalled text may be longer in bytes than in characters. */
    headers = headers != NULL ? headers : "";
    snprintf(authority, sizeof authority, handle->port == (handle->secure ? 443 : 80) ? "%s" : "%s:%u", handle->host,
             (unsigned)handle->port);
    fd = proxy != NULL ? connect_to(proxyHost, proxyPort) : connect_to(handle->host, handle->port);
    if (fd < 0)
    {
        return 0;
    }
    message = malloc(strlen(handle->verb) + strlen(handle->path) + 2 * strlen(authority) + strlen(headers) + 64);
    if (message == NULL)
    {
        close(fd);
        return 0;
    }
    length = sprintf(message, "%s %s%s%s HTTP/1.0\r\nHost: %s\r\n%sConnection: close\r\n\r\n", handle->verb,
                     proxy == NULL ? "" : handle->secure ? "https://" : "http://", proxy != NULL ? authority : "",
                     handle->path, authority, headers);
    /* A signal, such as the runtime stopping the threads for garbage collection, breaks into a send
       or a wait with EINTR (the sockets have timeouts, so the calls are not restarted): try again. */
    while (i < (size_t)length && ((n = send(fd, message + i, (size_t)length - i, MSG_NOSIGNAL)) > 0 || (n < 0 && errno == EINTR)))
    {
        i += n > 0 ? (size_t)n : 0;
    }
    while (i == (size_t)length && ((n = recv(fd, chunk, sizeof chunk, 0)) > 0 || (n < 0 && errno == EINTR)))
    {
        if (n < 0)
        {
            continue;
        }
        if ((grown = realloc(response, used + (size_t)n)) == NULL)
        {
            break;
        }
        response = grown;
        memcpy(response + used, chunk, (size_t)n);
        used += (size_t)n;
    }
    free(message);
    close(fd);

    /* Keep the body, the bytes after the first blank line. */
    for (i = 0; i + 3 < used && memcmp(response + i, "\r\n\r\n", 4) != 0; i++)
    {
    }
    if (i + 3 >= used)
    {
        free(response);
        return 0;
    }
    free(handle->body);
    handle->body = response;
    handle->offset = i + 4;
    handle->length = used;
    return 1;
}

int32_t InternetReadFile(void *request, unsigned char *buffer, int32_t size, int32_t *read)
{
    Handle *handle = request;
    size_t count;

    if (read != NULL)
    {
        *read = 0;
    }
    if (read == NULL || handle == NULL || handle->body == NULL || buffer == NULL || size < 0)
    {
        return 0;
    }
    count = handle->length - handle->offset;
    count = count < (size_t)size ? count : (size_t)size;
    memcpy(buffer, handle->body + handle->offset, count);
    handle->offset += count;
    *read = (int32_t)count;
    return 1;
}

int32_t InternetCloseHandle(void *handle)
{
    Handle *closing = handle;

    if (closing == NULL)
    {
        return 0;
    }
    free(closing->host);
    free(closing->verb);
    free(closing->path);
    free(closing->body);
    free(closing);
    return 1;
}
