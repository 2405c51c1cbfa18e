#!/bin/sh
# Builds the converter, then runs it as a user would on drawings made here.
t=$(mktemp -d)
trap 'rm -rf "$t"' EXIT
dotnet build src -o "$t" -nologo -v q >&2 || exit 1
cd "$t" || exit 1
pass=0
fail=0
run()
{
    dotnet tallevia-dwg.dll "$@" >out 2>err
}
check()
{
    if [ "$1" = "$2" ]; then
        pass=$((pass + 1))
    else
        fail=$((fail + 1))
        echo "FAIL: $3: got '$1', want '$2'"
    fi
}

printf '0\nSECTION\n2\nENTITIES\n0\nLINE\n8\n0\n10\n1.5\n0\nENDSEC\n0\nEOF\n' >a.dxf
run a.dxf a.dwg AC1018
check "$?:$(cat out):$(head -n 1 a.dwg)" "0:ok: a.dwg:AC1018" "dxf to dwg"
run a.dwg b.dxf
check "$?:$(cmp a.dxf b.dxf)" "0:" "dwg back to dxf"
run a.dxf c.dwg
check "$(head -n 1 c.dwg)" AC1027 "default version"
run a.dxf
check "$?:$(head -c 4 err)" "1:uso:" "usage"
run none.dxf x.dxf
check $? 2 "missing input"
run a.dxf x.dwg AC9999
check $? 3 "unknown version"
printf '0\nSECTION\n' >n.dxf
run n.dxf x.dxf
check "$?:$(grep -c "^aviso: Warning: " err)" "0:1" "dxf without EOF"

echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
