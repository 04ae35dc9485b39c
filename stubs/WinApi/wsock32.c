/* Stands in for wsock32.dll under Mono: ntohs, the 16-bit network-to-host byte swap. */

int ntohs(int netshort)
{
    return ((netshort & 0xff) << 8) | ((netshort >> 8) & 0xff);
}
