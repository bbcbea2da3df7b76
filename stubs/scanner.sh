#!/bin/bash
# Stand-in (stubs/) for the barcode scanner on a serial port: socat makes a pseudo-terminal
# pair, one end linked as /dev/ttyUSB<N> (SerialPort.GetPortNames lists it) for the program,
# the other as /tmp/ixrora-scanner<N>, into which a barcode's bytes are written.
# The program opens the pty only with libmonostubs.so preloaded (see monostubs.c).
#   scanner.sh start [N]          make the pair (N is 0 by default), socat stays in the background
#   scanner.sh send TEXT [N]      "scan" TEXT (its bytes as the shell gives them, UTF-8 as a rule)
#   scanner.sh sendfile FILE [N]  "scan" the bytes of FILE
#   scanner.sh stop [N]           remove the pair
set -e
case "$1" in start|stop) n=${2:-0} ;; *) n=${3:-0} ;; esac
feed=/tmp/ixrora-scanner$n
case "$1" in
	start)
		socat pty,raw,echo=0,link=/dev/ttyUSB$n pty,raw,echo=0,link=$feed &
		echo $! > $feed.pid
		for i in $(seq 50); do [ -e $feed ] && [ -e /dev/ttyUSB$n ] && break; sleep 0.1; done
		echo "scanner port: /dev/ttyUSB$n"
		;;
	send) printf '%s' "$2" > $feed ;;
	sendfile) cat "$2" > $feed ;;
	stop) kill "$(cat $feed.pid)" && rm -f $feed.pid ;;
	*) sed -n '2,9p' "$0"; exit 1 ;;
esac
