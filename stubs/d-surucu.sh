#!/bin/bash
# Stand-in for the kiosk's d: drive. Mono takes a path such as d:\anonsvt\8de8anons.mdb as one file
# name in the working folder, and Process.Start turns d:\sellevio\... into /sellevio/... . So this
# lays out the folder it is given as the code's paths need it, keeps a database that is already
# there, and starts the stand-ins of AnonsYonetim and AnonsTerminali.
# Use: bash stubs/d-surucu.sh FOLDER
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$1"
cd "$1"
[ -f 'd:\anonsvt\8de8anons.mdb' ] || sqlite3 'd:\anonsvt\8de8anons.mdb' < "$stubs/anonsvt.sql"
ln -sfn 'd:\anonsvt\8de8anons.mdb' 'd:\AnonsVT\8DE8ANONS.mdb'
mkdir -p 'd:\AnonsVT'
grep -qs '^AnonsVT	' paylasimlar.txt || printf 'AnonsVT\td:\\AnonsVT\tVeritabanı Klasörü\n' >> paylasimlar.txt
mkdir -p '/sellevio/Anons Yönetim'
for program in '/sellevio/Anons Yönetim/AnonsYonetim.exe' "$PWD/AnonsTerminali.exe"; do
  [ -x "$program" ] || cc -o "$program" "$stubs/AnonsProgrami.c"
  pgrep -xf "$program" > /dev/null || setsid -f "$program" < /dev/null > /dev/null 2>&1
done
