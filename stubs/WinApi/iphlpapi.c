/* Stands in for iphlpapi.dll under Mono: GetTcpTable lists this machine's IPv4 TCP connections
   from /proc/net/tcp in the Windows layout (MIB_TCPTABLE of MIB_TCPROW). */
#include <stdio.h>
#include <stdlib.h>

#define NO_ERROR 0
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_PARAMETER 87

typedef struct
{
    unsigned int dwState;
    unsigned int dwLocalAddr;
    unsigned int dwLocalPort;
    unsigned int dwRemoteAddr;
    unsigned int dwRemotePort;
} MIB_TCPROW;

/* MIB_TCP_STATE for Linux's TCP states 1..11 (ESTABLISHED .. CLOSING). */
static const unsigned int tcp_states[12] = { 0, 5, 3, 4, 6, 7, 11, 1, 8, 10, 2, 9 };

/* Addresses and ports in network byte order, the port in the low 16 bits. /proc/net/tcp
   prints the address as the 32-bit word it holds in memory, already in network order. */
static unsigned int port_to_network(unsigned int port)
{
    return ((port & 0xff) << 8) | ((port >> 8) & 0xff);
}

/* Fills up to max rows (none when rows is NULL); returns the number of connections. */
static int read_rows(MIB_TCPROW *rows, int max)
{
    FILE *f = fopen("/proc/net/tcp", "r");
    char line[512];
    unsigned int laddr, lport, raddr, rport, state;
    int count = 0;

    if (f == NULL)
        return 0;
    if (fgets(line, sizeof line, f) == NULL)
    {
        fclose(f);
        return 0;
    }
    while (fgets(line, sizeof line, f) != NULL)
    {
        if (sscanf(line, " %*d: %x:%x %x:%x %x", &laddr, &lport, &raddr, &rport, &state) != 5)
            continue;
        if (rows != NULL && count < max)
        {
            rows[count].dwState = state < 12 ? tcp_states[state] : 0;
            rows[count].dwLocalAddr = laddr;
            rows[count].dwLocalPort = port_to_network(lport);
            rows[count].dwRemoteAddr = raddr;
            rows[count].dwRemotePort = port_to_network(rport);
        }
        count++;
    }
    fclose(f);
    return count;
}

/* The table is a 4-byte entry count followed by the rows. With no buffer, or one smaller than
   the table, the size needed is written to *pdwSize and ERROR_INSUFFICIENT_BUFFER returned.
   Rows come in /proc order; bOrder does not sort them. */
int GetTcpTable(void *pTcpTable, int *pdwSize, int bOrder)
{
    int count, needed;

    if (pdwSize == NULL)
        return ERROR_INVALID_PARAMETER;
    count = read_rows(NULL, 0);
    needed = 4 + count * (int)sizeof(MIB_TCPROW);
    if (pTcpTable == NULL || *pdwSize < needed)
    {
        *pdwSize = needed;
        return ERROR_INSUFFICIENT_BUFFER;
    }
    count = read_rows((MIB_TCPROW *)((char *)pTcpTable + 4), (*pdwSize - 4) / (int)sizeof(MIB_TCPROW));
    if (4 + count * (int)sizeof(MIB_TCPROW) > *pdwSize)
    {
        *pdwSize = 4 + count * (int)sizeof(MIB_TCPROW);
        return ERROR_INSUFFICIENT_BUFFER;
    }
    *(unsigned int *)pTcpTable = count;
    return NO_ERROR;
}
