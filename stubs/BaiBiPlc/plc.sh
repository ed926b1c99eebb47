#!/bin/sh
# Stand-in for the swing-wheel (BaiBi) PLC: a loopback peer that connects to ElroLin's PLC port
# (DwsControllerTcpPort, default 9601) and answers each 6-byte command with a 9-byte reply whose
# byte 7 is the status (STATUS, default 1 = started).
if [ "$1" = "--answer" ]; then
    while head -c 6 >/dev/null; do
        printf "\002\000\000\000\000\000\000\\$(printf %03o "${STATUS:-1}")\003"
    done
    exit
fi
exec socat TCP:127.0.0.1:"${1:-9601}" EXEC:"sh $0 --answer"
