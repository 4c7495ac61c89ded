#!/bin/sh
# Stand-in for the serial cables between the program and the mixers: builds the pty shim
# (ptyshim.c, LD_PRELOAD for mono) and joins socat pty pairs $DIR/comN <-> $DIR/mixerN
# (N=1..4) in the background. Run again to restart them; "serial-line.sh stop" stops them.
# Use: eval "$(stubs/serial-line.sh)"   (exports BMCOM_PTYSHIM and LD_PRELOAD)
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
DIR=${BMCOM_TTY_DIR:-/tmp/bmcom}
SHIM=$HERE/build/ptyshim.so
mkdir -p "$HERE/build" "$DIR"
gcc -shared -fPIC -O2 -o "$SHIM" "$HERE/ptyshim.c" -ldl
if [ -f "$DIR/socat.pids" ]; then
  for p in $(cat "$DIR/socat.pids"); do
    if [ "$(cat /proc/$p/comm 2>/dev/null)" = socat ]; then
      kill "$p"
      i=0; while [ -e /proc/$p ] && [ $i -lt 50 ]; do i=$((i+1)); sleep 0.1; done # it unlinks its links as it ends
    fi
  done
  rm -f "$DIR/socat.pids"
fi
[ "$1" = stop ] && exit 0
for n in 1 2 3 4; do
  rm -f "$DIR/com$n" "$DIR/mixer$n"
  socat pty,raw,echo=0,link="$DIR/com$n" pty,raw,echo=0,link="$DIR/mixer$n" </dev/null >/dev/null 2>&1 &
  echo $! >> "$DIR/socat.pids"
done
for n in 1 2 3 4; do
  i=0; while [ ! -e "$DIR/com$n" ] || [ ! -e "$DIR/mixer$n" ]; do
    i=$((i+1)); [ $i -gt 50 ] && { echo "socat pair $n did not come up" >&2; exit 1; }; sleep 0.1
  done
done
echo "export BMCOM_PTYSHIM=$SHIM"
echo "export LD_PRELOAD=$SHIM"
echo "# ports: $DIR/com1..4 (program side), $DIR/mixer1..4 (mixer side)" 
