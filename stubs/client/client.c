/* Stand-in for the native network library `client` (libclient.so) that src/Net.cs and src/DeviceInterface.cs
 * P/Invoke: TCP to the stand-in game server (stubs/GameServer), one I/O thread that calls the callbacks one at a
 * time, and the ydDataEncrypt/ydDataDecrypt file format.
 *
 * Framing on the wire, big-endian: a frame is  u32 len | u8 type | body[len-1]  (len <= 16 MiB).
 *   1 HELLO  server->client, first frame: u32 magic 'CTK1', i32 peerType (512 login, 2 logic, 4 room), i64 serverMs
 *   2 DATA   both: i32 cmd, i64 uid, i64 timestampMs, then the payload (the protobuf bytes of the message)
 *   3 PING / 4 PONG  both: i64 t, echoed by the other side
 *   5 BYE    both: UTF-8 reason ("repeat": a duplicate login); an end of stream without BYE is a lost link
 *
 * ydDataEncrypt format: "YDE1" | u32 length (big-endian) | the bytes XORed with a keystream seeded by the length.
 */
#include <errno.h>
#include <fcntl.h>
#include <netdb.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <arpa/inet.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/types.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

#ifndef MSG_NOSIGNAL
#define MSG_NOSIGNAL 0
#endif

typedef void (*cb_new_conn)(int32_t peerType, int32_t peerIdx, int64_t peerNetId, const char *privIp, int32_t privPort,
                            const char *pubIp, int32_t pubPort);
typedef void (*cb_conn_fail)(const char *host, int32_t port);
typedef void (*cb_msg)(int64_t fromNetId, int64_t uid, int32_t cmd, const uint8_t *data, int32_t len, int64_t occurredMs,
                       int64_t receivedMs);
typedef void (*cb_disc)(int64_t peerNetId, const char *reason);
typedef void (*cb_already)(int64_t peerNetId, const char *ip, int32_t port);
typedef void (*cb_pong)(const char *ip, int32_t port, int64_t pingMs);
typedef void (*cb_punch)(int64_t otherNetId, int32_t isSender);
typedef void (*cb_punch_other)(int64_t otherNetId, int32_t reason, const char *reasonStr);
typedef void (*cb_update)(int64_t nowMs);
typedef void (*cb_stop)(int32_t stopReason);

enum { F_HELLO = 1, F_DATA = 2, F_PING = 3, F_PONG = 4, F_BYE = 5 };
enum { P_RESOLVE, P_CONNECTING, P_HELLO, P_OPEN, P_DEAD };
enum { E_NEW, E_FAIL, E_MSG, E_DISC, E_PONG, E_PUNCH_FAIL };

#define HELLO_MAGIC 0x43544B31u /* 'CTK1' */
#define MAX_FRAME (16u * 1024u * 1024u)
#define CONNECT_TIMEOUT_MS 5000
#define PING_INTERVAL_MS 3000
#define PING_SAMPLES 8

typedef struct buf
{
    uint8_t *p;
    size_t len, cap;
} buf;

typedef struct peer
{
    int64_t id;
    int fd;
    int state;
    int peer_type;
    int probe;        /* opened by ping(): measure one round trip, report it with onPong, close */
    int local_closed; /* closed by the client: flush what is queued (BYE), close, no callbacks */
    char *host;       /* exactly as given to connectTo */
    int port;
    int64_t deadline_ms;
    buf in, out;
    int64_t next_ping_ms;
    int32_t last_ping, lowest_ping;
    int32_t samples[PING_SAMPLES];
    int nsamples, sample_pos;
    struct peer *next;
} peer;

typedef struct event
{
    int kind;
    int64_t id;
    int32_t a, b;
    int64_t t1, t2;
    char *s1, *s2;
    uint8_t *data;
    int32_t len;
    struct event *next;
} event;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t g_thread;
static int g_running;
static int g_stopping;
static int32_t g_stop_reason;
static int g_wake[2] = { -1, -1 };
static int64_t g_next_id = 1;
static int64_t g_net_id;
static int32_t g_update_timeout = 10;
static peer *g_peers;
static event *g_ev_head, *g_ev_tail;

static cb_new_conn on_new_conn;
static cb_conn_fail on_conn_fail;
static cb_msg on_msg;
static cb_disc on_disc;
static cb_already on_already;
static cb_pong on_pong;
static cb_punch on_punch_success;
static cb_punch on_punch_fail;
static cb_punch_other on_punch_other_fail;
static cb_update on_update;
static cb_stop on_stop;

static int64_t now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    return (int64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static char *dupstr(const char *s)
{
    size_t n = strlen(s ? s : "");
    char *d = malloc(n + 1);
    memcpy(d, s ? s : "", n + 1);
    return d;
}

static void buf_reserve(buf *b, size_t extra)
{
    if (b->len + extra <= b->cap)
        return;
    size_t cap = b->cap ? b->cap : 256;
    while (cap < b->len + extra)
        cap *= 2;
    b->p = realloc(b->p, cap);
    b->cap = cap;
}

static void put_u8(buf *b, uint8_t v)
{
    buf_reserve(b, 1);
    b->p[b->len++] = v;
}

static void put_u32(buf *b, uint32_t v)
{
    buf_reserve(b, 4);
    for (int i = 3; i >= 0; i--)
        b->p[b->len++] = (uint8_t)(v >> (i * 8));
}

static void put_u64(buf *b, uint64_t v)
{
    buf_reserve(b, 8);
    for (int i = 7; i >= 0; i--)
        b->p[b->len++] = (uint8_t)(v >> (i * 8));
}

static void put_bytes(buf *b, const void *p, size_t n)
{
    buf_reserve(b, n);
    if (n)
        memcpy(b->p + b->len, p, n);
    b->len += n;
}

static uint32_t get_u32(const uint8_t *p)
{
    return ((uint32_t)p[0] << 24) | ((uint32_t)p[1] << 16) | ((uint32_t)p[2] << 8) | p[3];
}

static uint64_t get_u64(const uint8_t *p)
{
    return ((uint64_t)get_u32(p) << 32) | get_u32(p + 4);
}

static void wake(void)
{
    if (g_wake[1] >= 0)
    {
        char c = 1;
        ssize_t r = write(g_wake[1], &c, 1);
        (void)r;
    }
}

static void push_event(event *e)
{
    e->next = NULL;
    if (g_ev_tail)
        g_ev_tail->next = e;
    else
        g_ev_head = e;
    g_ev_tail = e;
}

static event *new_event(int kind, int64_t id)
{
    event *e = calloc(1, sizeof(event));
    e->kind = kind;
    e->id = id;
    return e;
}

static peer *find_peer(int64_t id)
{
    for (peer *p = g_peers; p; p = p->next)
        if (p->id == id)
            return p;
    return NULL;
}

static void free_peer(peer *p)
{
    if (p->fd >= 0)
        close(p->fd);
    free(p->host);
    free(p->in.p);
    free(p->out.p);
    free(p);
}

static void close_fd(peer *p)
{
    if (p->fd >= 0)
    {
        close(p->fd);
        p->fd = -1;
    }
}

/* --- failures and closes seen by the I/O thread (lock held) --- */

static void peer_failed(peer *p)
{
    close_fd(p);
    if (!p->local_closed)
    {
        if (p->probe)
        {
            event *e = new_event(E_PONG, p->id);
            e->s1 = dupstr(p->host);
            e->a = p->port;
            e->t1 = -1;
            push_event(e);
        }
        else if (p->state == P_OPEN)
        {
            event *e = new_event(E_DISC, p->id);
            e->s1 = dupstr("disconnect_silence");
            push_event(e);
        }
        else
        {
            event *e = new_event(E_FAIL, p->id);
            e->s1 = dupstr(p->host);
            e->a = p->port;
            push_event(e);
        }
    }
    p->state = P_DEAD;
}

static void queue_frame_head(peer *p, uint8_t type, uint32_t body_len)
{
    put_u32(&p->out, body_len + 1);
    put_u8(&p->out, type);
}

static void queue_ping(peer *p, int64_t now)
{
    queue_frame_head(p, F_PING, 8);
    put_u64(&p->out, (uint64_t)now);
}

static void record_ping(peer *p, int32_t rtt)
{
    p->last_ping = rtt;
    if (p->lowest_ping < 0 || rtt < p->lowest_ping)
        p->lowest_ping = rtt;
    p->samples[p->sample_pos] = rtt;
    p->sample_pos = (p->sample_pos + 1) % PING_SAMPLES;
    if (p->nsamples < PING_SAMPLES)
        p->nsamples++;
}

static void connect_peer(peer *p, struct addrinfo *res);

/* Resolves the host of each peer that connectTo asked for (without the lock, so the exports never wait on a name
 * lookup) and starts its non-blocking connect: one at a time, in the order asked, so connections open (onNewConnection)
 * in that order (the game's logic connection again before its room connection, whose reconnect asks the logic server
 * for the room). Called by the I/O thread with the lock held; returns with it held. */
static void start_connects(void)
{
    for (;;)
    {
        peer *p = NULL;
        for (peer *q = g_peers; q; q = q->next)
        {
            if (!q->probe && (q->state == P_CONNECTING || q->state == P_HELLO))
                return;
            if (q->state == P_RESOLVE && (!p || q->id < p->id))
                p = q;
        }
        if (!p)
            return;
        int64_t id = p->id;
        char *host = dupstr(p->host);
        char port[16];
        snprintf(port, sizeof(port), "%d", p->port);
        p->state = P_CONNECTING; /* not picked again; fd stays -1 until the connect starts */
        pthread_mutex_unlock(&g_lock);

        struct addrinfo hints, *res = NULL;
        memset(&hints, 0, sizeof(hints));
        hints.ai_family = AF_UNSPEC;
        hints.ai_socktype = SOCK_STREAM;
        int rc = getaddrinfo(host, port, &hints, &res);
        free(host);

        pthread_mutex_lock(&g_lock);
        p = find_peer(id); /* only this thread frees peers, so it is still there */
        if (rc != 0 || !res)
            peer_failed(p);
        else
            connect_peer(p, res);
        if (res)
            freeaddrinfo(res);
    }
}

static void connect_peer(peer *p, struct addrinfo *res)
{
    struct addrinfo *ai;
    for (ai = res; ai; ai = ai->ai_next)
    {
        int fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
        if (fd < 0)
            continue;
        fcntl(fd, F_SETFL, fcntl(fd, F_GETFL, 0) | O_NONBLOCK);
        fcntl(fd, F_SETFD, FD_CLOEXEC);
        int one = 1;
        setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof(one));
        int r = connect(fd, ai->ai_addr, ai->ai_addrlen);
        if (r == 0 || errno == EINPROGRESS)
        {
            p->fd = fd;
            p->state = r == 0 ? P_HELLO : P_CONNECTING;
            break;
        }
        close(fd);
    }
    if (p->fd < 0)
        peer_failed(p);
}

static void on_hello(peer *p, const uint8_t *body, uint32_t n)
{
    if (n < 16 || get_u32(body) != HELLO_MAGIC)
    {
        peer_failed(p);
        return;
    }
    p->peer_type = (int32_t)get_u32(body + 4);
    p->state = P_OPEN;
    int64_t now = now_ms();
    queue_ping(p, now);
    p->next_ping_ms = now + PING_INTERVAL_MS;
    if (p->probe || p->local_closed)
        return;
    event *e = new_event(E_NEW, p->id);
    struct sockaddr_storage ss;
    socklen_t sl = sizeof(ss);
    char ip[INET6_ADDRSTRLEN] = "";
    int port = 0;
    if (getsockname(p->fd, (struct sockaddr *)&ss, &sl) == 0)
    {
        if (ss.ss_family == AF_INET)
        {
            struct sockaddr_in *a = (struct sockaddr_in *)&ss;
            inet_ntop(AF_INET, &a->sin_addr, ip, sizeof(ip));
            port = ntohs(a->sin_port);
        }
        else if (ss.ss_family == AF_INET6)
        {
            struct sockaddr_in6 *a = (struct sockaddr_in6 *)&ss;
            inet_ntop(AF_INET6, &a->sin6_addr, ip, sizeof(ip));
            port = ntohs(a->sin6_port);
        }
    }
    e->a = p->peer_type;
    e->b = port;
    e->s1 = dupstr(ip);
    e->s2 = dupstr(p->host);
    e->t1 = p->port;
    push_event(e);
}

static void on_frame(peer *p, uint8_t type, const uint8_t *body, uint32_t n)
{
    if (p->state == P_HELLO)
    {
        if (type == F_HELLO)
            on_hello(p, body, n);
        else
            peer_failed(p);
        return;
    }
    switch (type)
    {
    case F_DATA:
        if (n >= 20 && !p->probe && !p->local_closed)
        {
            event *e = new_event(E_MSG, p->id);
            e->a = (int32_t)get_u32(body);
            e->t1 = (int64_t)get_u64(body + 4); /* uid */
            e->t2 = (int64_t)get_u64(body + 12);
            e->len = (int32_t)(n - 20);
            e->data = malloc(e->len ? (size_t)e->len : 1);
            memcpy(e->data, body + 20, (size_t)e->len);
            push_event(e);
        }
        break;
    case F_PING:
        if (n >= 8)
        {
            queue_frame_head(p, F_PONG, 8);
            put_bytes(&p->out, body, 8);
        }
        break;
    case F_PONG:
        if (n >= 8)
        {
            int64_t rtt = now_ms() - (int64_t)get_u64(body);
            record_ping(p, (int32_t)(rtt < 0 ? 0 : rtt));
            if (p->probe && !p->local_closed)
            {
                event *e = new_event(E_PONG, p->id);
                e->s1 = dupstr(p->host);
                e->a = p->port;
                e->t1 = p->last_ping;
                push_event(e);
                queue_frame_head(p, F_BYE, 4);
                put_bytes(&p->out, "ping", 4);
                p->local_closed = 1;
            }
        }
        break;
    case F_BYE:
        close_fd(p);
        if (!p->local_closed && !p->probe)
        {
            event *e = new_event(E_DISC, p->id);
            e->s1 = malloc(n + 1);
            memcpy(e->s1, body, n);
            e->s1[n] = 0;
            if (n == 0)
            {
                free(e->s1);
                e->s1 = dupstr("closed");
            }
            push_event(e);
        }
        p->state = P_DEAD;
        break;
    default:
        break;
    }
}

static void do_read(peer *p)
{
    for (;;)
    {
        buf_reserve(&p->in, 65536);
        ssize_t r = recv(p->fd, p->in.p + p->in.len, p->in.cap - p->in.len, 0);
        if (r > 0)
        {
            p->in.len += (size_t)r;
            continue;
        }
        if (r < 0 && (errno == EAGAIN || errno == EWOULDBLOCK || errno == EINTR))
            break;
        /* end of stream or error: handle the frames already read, then the loss */
        size_t off = 0;
        while (p->state != P_DEAD && p->in.len - off >= 5)
        {
            uint32_t len = get_u32(p->in.p + off);
            if (len < 1 || len > MAX_FRAME || p->in.len - off - 4 < len)
                break;
            on_frame(p, p->in.p[off + 4], p->in.p + off + 5, len - 1);
            off += 4 + len;
        }
        if (p->state != P_DEAD)
            peer_failed(p);
        return;
    }
    size_t off = 0;
    while (p->state != P_DEAD && p->in.len - off >= 4)
    {
        uint32_t len = get_u32(p->in.p + off);
        if (len < 1 || len > MAX_FRAME)
        {
            peer_failed(p);
            return;
        }
        if (p->in.len - off - 4 < len)
            break;
        on_frame(p, p->in.p[off + 4], p->in.p + off + 5, len - 1);
        off += 4 + len;
    }
    if (off)
    {
        memmove(p->in.p, p->in.p + off, p->in.len - off);
        p->in.len -= off;
    }
}

static void do_write(peer *p)
{
    while (p->out.len > 0)
    {
        ssize_t r = send(p->fd, p->out.p, p->out.len, MSG_NOSIGNAL);
        if (r > 0)
        {
            memmove(p->out.p, p->out.p + r, p->out.len - (size_t)r);
            p->out.len -= (size_t)r;
            continue;
        }
        if (r < 0 && (errno == EAGAIN || errno == EWOULDBLOCK || errno == EINTR))
            return;
        peer_failed(p);
        return;
    }
}

/* --- callbacks, called from the I/O thread without the lock held --- */

static int peer_wanted(int64_t id)
{
    pthread_mutex_lock(&g_lock);
    peer *p = find_peer(id);
    int ok = p && !p->local_closed;
    pthread_mutex_unlock(&g_lock);
    return ok;
}

static void fire(event *e)
{
    switch (e->kind)
    {
    case E_NEW:
        if (on_new_conn && peer_wanted(e->id))
            on_new_conn(e->a, (int32_t)e->id, e->id, e->s1, e->b, e->s2, (int32_t)e->t1);
        break;
    case E_FAIL:
        if (on_conn_fail && peer_wanted(e->id))
            on_conn_fail(e->s1, e->a);
        break;
    case E_MSG:
        if (on_msg && peer_wanted(e->id))
            on_msg(e->id, e->t1, e->a, e->data, e->len, e->t2, now_ms());
        break;
    case E_DISC:
        if (on_disc && peer_wanted(e->id))
            on_disc(e->id, e->s1);
        break;
    case E_PONG:
        if (on_pong)
            on_pong(e->s1, e->a, e->t1);
        break;
    case E_PUNCH_FAIL:
        if (on_punch_fail)
            on_punch_fail(e->id, 1);
        break;
    }
    free(e->s1);
    free(e->s2);
    free(e->data);
    free(e);
}

static void *io_thread(void *arg)
{
    (void)arg;
    struct pollfd *fds = NULL;
    peer **who = NULL;
    size_t cap = 0;
    for (;;)
    {
        pthread_mutex_lock(&g_lock);
        if (g_stopping)
            break; /* the lock stays held for the shutdown below */

        /* start the connects that were asked for, free the peers that are done, time out, ping */
        start_connects();
        if (g_stopping)
            break;
        int64_t now = now_ms();
        for (peer **pp = &g_peers; *pp;)
        {
            peer *p = *pp;
            if (p->state == P_DEAD || (p->local_closed && (p->state != P_OPEN || p->out.len == 0)))
            {
                *pp = p->next;
                free_peer(p);
                continue;
            }
            if (p->state != P_OPEN && now >= p->deadline_ms)
                peer_failed(p);
            else if (p->state == P_OPEN && !p->local_closed && now >= p->next_ping_ms)
            {
                queue_ping(p, now);
                p->next_ping_ms = now + PING_INTERVAL_MS;
            }
            pp = &p->next;
        }

        size_t n = 1;
        for (peer *p = g_peers; p; p = p->next)
            n++;
        if (n > cap)
        {
            cap = n * 2;
            fds = realloc(fds, cap * sizeof(*fds));
            who = realloc(who, cap * sizeof(*who));
        }
        fds[0].fd = g_wake[0];
        fds[0].events = POLLIN;
        fds[0].revents = 0;
        n = 1;
        for (peer *p = g_peers; p; p = p->next)
        {
            if (p->fd < 0 || p->state == P_DEAD)
                continue;
            fds[n].fd = p->fd;
            fds[n].events = p->state == P_CONNECTING ? POLLOUT : (short)(POLLIN | (p->out.len ? POLLOUT : 0));
            fds[n].revents = 0;
            who[n] = p;
            n++;
        }
        int timeout = g_update_timeout > 0 ? g_update_timeout : 10;
        int have_events = g_ev_head != NULL;
        pthread_mutex_unlock(&g_lock);

        poll(fds, (nfds_t)n, have_events ? 0 : timeout);

        pthread_mutex_lock(&g_lock);
        if (fds[0].revents & POLLIN)
        {
            char drain[64];
            while (read(g_wake[0], drain, sizeof(drain)) > 0)
            {
            }
        }
        for (size_t i = 1; i < n; i++)
        {
            peer *p = who[i];
            if (!fds[i].revents || p->fd != fds[i].fd || p->state == P_DEAD)
                continue;
            if (p->state == P_CONNECTING)
            {
                int err = 0;
                socklen_t el = sizeof(err);
                if (getsockopt(p->fd, SOL_SOCKET, SO_ERROR, &err, &el) != 0 || err != 0 ||
                    (fds[i].revents & (POLLERR | POLLNVAL)))
                    peer_failed(p);
                else
                    p->state = P_HELLO;
                continue;
            }
            if (fds[i].revents & (POLLIN | POLLHUP | POLLERR))
                do_read(p);
            if (p->state != P_DEAD && p->fd >= 0 && p->out.len)
                do_write(p);
        }
        /* a frame queued while handling input (PONG, probe BYE) goes out without waiting for the next poll */
        for (peer *p = g_peers; p; p = p->next)
            if (p->state == P_OPEN && p->fd >= 0 && p->out.len)
                do_write(p);
        event *list = g_ev_head;
        g_ev_head = g_ev_tail = NULL;
        cb_update upd = on_update;
        pthread_mutex_unlock(&g_lock);

        while (list)
        {
            event *next = list->next;
            fire(list);
            list = next;
        }
        if (upd)
            upd(now_ms());
    }

    /* shutdown: send what is queued (a BYE) if the socket takes it at once, close everything */
    for (peer *p = g_peers; p;)
    {
        peer *next = p->next;
        if (p->fd >= 0 && p->state == P_OPEN && p->out.len)
        {
            ssize_t r = send(p->fd, p->out.p, p->out.len, MSG_NOSIGNAL);
            (void)r;
        }
        free_peer(p);
        p = next;
    }
    g_peers = NULL;
    for (event *e = g_ev_head; e;)
    {
        event *next = e->next;
        free(e->s1);
        free(e->s2);
        free(e->data);
        free(e);
        e = next;
    }
    g_ev_head = g_ev_tail = NULL;
    close(g_wake[0]);
    close(g_wake[1]);
    g_wake[0] = g_wake[1] = -1;
    cb_stop stop = on_stop;
    int32_t reason = g_stop_reason;
    g_running = 0;
    g_stopping = 0;
    g_net_id = 0;
    pthread_mutex_unlock(&g_lock);
    free(fds);
    free(who);
    if (stop)
        stop(reason);
    return NULL;
}

/* --- exports --- */

EXPORT int64_t startNet(cb_new_conn newConnection, cb_conn_fail connectFail, cb_msg message, cb_disc disconnect,
                        cb_already alreadyConnected, cb_pong pong, cb_punch punchSuccess, cb_punch punchFail,
                        cb_punch_other punchOtherFail, cb_update netUpdate, cb_stop stopNet, const char *clientPublicIP,
                        int32_t isIPV6, int32_t platform)
{
    (void)clientPublicIP;
    (void)isIPV6;
    (void)platform;
    pthread_mutex_lock(&g_lock);
    on_new_conn = newConnection;
    on_conn_fail = connectFail;
    on_msg = message;
    on_disc = disconnect;
    on_already = alreadyConnected;
    on_pong = pong;
    on_punch_success = punchSuccess;
    on_punch_fail = punchFail;
    on_punch_other_fail = punchOtherFail;
    on_update = netUpdate;
    on_stop = stopNet;
    if (g_running)
    {
        int64_t id = g_net_id;
        pthread_mutex_unlock(&g_lock);
        return id;
    }
    if (pipe(g_wake) != 0)
    {
        pthread_mutex_unlock(&g_lock);
        return 0;
    }
    for (int i = 0; i < 2; i++)
    {
        fcntl(g_wake[i], F_SETFL, fcntl(g_wake[i], F_GETFL, 0) | O_NONBLOCK);
        fcntl(g_wake[i], F_SETFD, FD_CLOEXEC);
    }
    g_stopping = 0;
    if (pthread_create(&g_thread, NULL, io_thread, NULL) != 0)
    {
        close(g_wake[0]);
        close(g_wake[1]);
        g_wake[0] = g_wake[1] = -1;
        pthread_mutex_unlock(&g_lock);
        return 0;
    }
    g_running = 1;
    g_net_id = g_next_id++;
    int64_t id = g_net_id;
    pthread_mutex_unlock(&g_lock);
    return id;
}

static void open_peer(const char *host, int32_t port, int probe)
{
    pthread_mutex_lock(&g_lock);
    if (g_running && !g_stopping)
    {
        peer *p = calloc(1, sizeof(peer));
        p->id = g_next_id++;
        p->fd = -1;
        p->state = P_RESOLVE;
        p->probe = probe;
        p->host = dupstr(host);
        p->port = port;
        p->deadline_ms = now_ms() + CONNECT_TIMEOUT_MS;
        p->last_ping = p->lowest_ping = -1;
        /* kept in the order made, so that what happens to several peers at once (a lost network) is told oldest
         * first: the logic connection's loss before the room's, whose reconnect asks the logic server for the room */
        peer **tail = &g_peers;
        while (*tail)
            tail = &(*tail)->next;
        *tail = p;
        wake();
    }
    pthread_mutex_unlock(&g_lock);
}

EXPORT void connectTo(const char *host, int32_t port)
{
    open_peer(host, port, 0);
}

EXPORT void ping(const char *host, int32_t port)
{
    open_peer(host, port, 1);
}

EXPORT void closeConnection(int64_t peerNetId, int32_t notify)
{
    pthread_mutex_lock(&g_lock);
    peer *p = find_peer(peerNetId);
    if (p && !p->local_closed)
    {
        p->local_closed = 1;
        if (notify && p->state == P_OPEN)
            queue_frame_head(p, F_BYE, 0);
        else
            p->out.len = 0;
        wake();
    }
    pthread_mutex_unlock(&g_lock);
}

EXPORT void shutdownNet(int32_t stopReason)
{
    pthread_mutex_lock(&g_lock);
    if (!g_running || g_stopping)
    {
        pthread_mutex_unlock(&g_lock);
        return;
    }
    g_stopping = 1;
    g_stop_reason = stopReason;
    pthread_t t = g_thread;
    wake();
    pthread_mutex_unlock(&g_lock);
    if (pthread_equal(t, pthread_self()))
        pthread_detach(t); /* asked from inside a callback: the thread ends after it */
    else
        pthread_join(t, NULL);
}

EXPORT void openNat(const char *targetGuidString, const char *serverHost, int32_t serverPort)
{
    (void)targetGuidString;
    (void)serverHost;
    (void)serverPort;
    /* the stand-in server relays no NAT punch-through: report the punch as failed */
    pthread_mutex_lock(&g_lock);
    if (g_running && !g_stopping)
    {
        push_event(new_event(E_PUNCH_FAIL, 0));
        wake();
    }
    pthread_mutex_unlock(&g_lock);
}

static int32_t ping_stat(int64_t peerNetId, int which)
{
    int32_t v = -1;
    pthread_mutex_lock(&g_lock);
    peer *p = find_peer(peerNetId);
    if (p && p->nsamples > 0)
    {
        if (which == 0)
            v = p->lowest_ping;
        else if (which == 1)
            v = p->last_ping;
        else
        {
            int64_t sum = 0;
            for (int i = 0; i < p->nsamples; i++)
                sum += p->samples[i];
            v = (int32_t)(sum / p->nsamples);
        }
    }
    pthread_mutex_unlock(&g_lock);
    return v;
}

EXPORT int32_t getLowestPing(int64_t peerNetId)
{
    return ping_stat(peerNetId, 0);
}

EXPORT int32_t getLastPing(int64_t peerNetId)
{
    return ping_stat(peerNetId, 1);
}

EXPORT int32_t getAveragePing(int64_t peerNetId)
{
    return ping_stat(peerNetId, 2);
}

EXPORT void sendMsg(int64_t toPeerNetId, int64_t uid, int32_t cmd, const uint8_t *data, int32_t dataLength,
                    int32_t reliable, int32_t broadcast, int32_t useTimestamp)
{
    (void)reliable;
    (void)broadcast;
    if (dataLength < 0 || (uint32_t)dataLength > MAX_FRAME - 21)
        return;
    pthread_mutex_lock(&g_lock);
    peer *p = find_peer(toPeerNetId);
    if (p && p->state == P_OPEN && !p->local_closed && !p->probe)
    {
        queue_frame_head(p, F_DATA, 20 + (uint32_t)dataLength);
        put_u32(&p->out, (uint32_t)cmd);
        put_u64(&p->out, (uint64_t)uid);
        put_u64(&p->out, useTimestamp ? (uint64_t)now_ms() : 0);
        put_bytes(&p->out, data, (size_t)dataLength);
        wake();
    }
    pthread_mutex_unlock(&g_lock);
}

EXPORT uint64_t getTime(void)
{
    return (uint64_t)now_ms();
}

EXPORT void setUpdateTimeout(int32_t updateTimeout)
{
    pthread_mutex_lock(&g_lock);
    g_update_timeout = updateTimeout;
    pthread_mutex_unlock(&g_lock);
}

EXPORT int32_t getUpdateTimeout(void)
{
    pthread_mutex_lock(&g_lock);
    int32_t v = g_update_timeout;
    pthread_mutex_unlock(&g_lock);
    return v;
}

/* --- data files --- */

static _Thread_local uint8_t *t_out;
static _Thread_local size_t t_out_cap;

static uint8_t *out_buffer(size_t n)
{
    if (n + 1 > t_out_cap)
    {
        t_out = realloc(t_out, n + 1);
        t_out_cap = n + 1;
    }
    return t_out;
}

static void keystream_xor(uint8_t *dst, const uint8_t *src, uint32_t n)
{
    uint32_t x = 0x9E3779B9u ^ n;
    for (uint32_t i = 0; i < n; i++)
    {
        x ^= x << 13;
        x ^= x >> 17;
        x ^= x << 5;
        dst[i] = src[i] ^ (uint8_t)(x >> 24);
    }
}

EXPORT uint8_t *ydDataEncrypt(int32_t inDataLen, const uint8_t *inData, int32_t *outLen)
{
    uint32_t n = inDataLen > 0 ? (uint32_t)inDataLen : 0;
    uint8_t *o = out_buffer((size_t)n + 8);
    memcpy(o, "YDE1", 4);
    for (int i = 0; i < 4; i++)
        o[4 + i] = (uint8_t)(n >> ((3 - i) * 8));
    keystream_xor(o + 8, inData, n);
    *outLen = (int32_t)(n + 8);
    return o;
}

EXPORT uint8_t *ydDataDecrypt(const uint8_t *inData, int32_t *outLen)
{
    uint8_t *o = out_buffer(0);
    *outLen = 0;
    if (!inData || memcmp(inData, "YDE1", 4) != 0)
        return o;
    uint32_t n = get_u32(inData + 4);
    o = out_buffer(n);
    keystream_xor(o, inData + 8, n);
    *outLen = (int32_t)n;
    return o;
}
