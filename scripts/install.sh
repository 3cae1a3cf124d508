#!/bin/bash
# Installs from Debian's packages what the build, the tests and a run need. Safe to run twice.
set -e
PKGS="mono-devel xvfb xauth mtools dosfstools ntfs-3g libjpeg-turbo-progs reiserfsprogs"
missing=""
for p in $PKGS; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq $missing
fi
