#!/usr/bin/env bash
# Runs a command against the stand-in for the bank's API (stubs/BankApi, not the real service):
# makes its localhost certificate if missing, builds and starts it in the background, waits until
# it answers, runs the given command with SSL_CERT_FILE and SOLNENOR_HOST set, then stops it and
# exits with the command's code. The port is SOLNENOR_PORT (default 5443).
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
port=${SOLNENOR_PORT:-5443}

if [ ! -f "$stubs/certs/localhost.crt" ]; then
    mkdir -p "$stubs/certs"
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=localhost" \
        -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" \
        -keyout "$stubs/certs/localhost.key" -out "$stubs/certs/localhost.crt" 2>/dev/null
fi

dotnet build "$stubs/BankApi/BankApi.csproj" -c Release -nologo -v q
(cd "$stubs/BankApi" && exec dotnet bin/Release/net10.0/BankApi.dll --urls "https://localhost:$port") &
server=$!
trap 'kill $server 2>/dev/null; wait $server 2>/dev/null || true' EXIT

for _ in $(seq 1 60); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then break; fi
    kill -0 $server 2>/dev/null || { echo "the stand-in did not start" >&2; exit 1; }
    sleep 1
done

set +e
SSL_CERT_FILE="$stubs/certs/localhost.crt" SOLNENOR_HOST="localhost:$port" "$@"
code=$?
exit $code
