#!/usr/bin/env bash
# Installs what the program and its tests need, builds them, starts the servers that stand in for
# the cloud (see README), runs the given command, and ends the servers when it ends.
# Usage: bash stubs/servers.sh COMMAND [ARGS...]
set -eu
cd "$(dirname "$0")/.."
root=$PWD
packages="mono-complete xvfb xauth openssh-server python3-pyftpdlib"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
dotnet build stubs/CloudStub
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

# SFTP: a user with a password, and a folder of two files for the listing test.
id sftpuser >/dev/null 2>&1 || useradd -m -s /bin/bash sftpuser
echo 'sftpuser:sftppass1' | chpasswd
mkdir -p /home/sftpuser/list /home/sftpuser/work /run/sshd
echo one >/home/sftpuser/list/a.txt
echo two two >/home/sftpuser/list/b.txt
chown -R sftpuser /home/sftpuser
ssh-keygen -A
/usr/sbin/sshd -D -f "$root/stubs/sshd_config" & pids+=($!)

# FTP: the photo folder, with the login that galvolio.dat holds through Gen.Text2Encrypt.
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -u ftpuser -P ftppass1 -d "$root/stubs/ftp" 2>/dev/null & pids+=($!)

# The cloud server's accesslogin.php, with the login and database that galvolio.dat holds.
mono stubs/CloudStub/bin/Debug/net48/CloudStub.exe 8086 access cloudpass college \
  "$root/stubs/students.csv" "$root/stubs/ftp/photos" & pids+=($!)

for port in 2222 2121 8086; do
  timeout 30 bash -c "until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.5; done"
done
"$@"
