#!/bin/bash
# Builds PS3100Drawer, then runs it under mono as a POS program calls it,
# against the drawer driver's stand-in in stubs/, and checks what it returns.
cd "$(dirname "$0")/.." || exit 2
dotnet build src/PS3100Drawer -v quiet -nologo || exit 2
exe="$PWD/src/PS3100Drawer/bin/Debug/net48/PS3100Drawer.exe"
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
passed=0
failed=0

# run FUNCTION...: runs the program, setting $out and $rc
run()
{
  out=$(mono "$exe" "$@" </dev/null)
  rc=$?
}

# check NAME EXPECTED_RC [TEXT]: the last run returned EXPECTED_RC and printed TEXT
check()
{
  if [ "$rc" = "$2" ] && [[ "$out" == *"$3"* ]]; then
    return 0
  fi
  echo "FAIL: $1: exit $rc, printed: $out"
  return 1
}

# test_result STATUS: counts one test as passed where its checks gave 0
test_result()
{
  if [ "$1" = 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); fi
}

# a fresh set of drawers, all closed
fresh()
{
  export CASHDRAWER_DIR=$(mktemp -d -p "$work")
}

help="Drawer Open   Returns 1"

run; check "no function shows the help" 2 "$help"
test_result $?

ok=0
run 7; check "function 7 shows the help" 2 "$help" || ok=1
run x; check "function x shows the help" 2 "$help" || ok=1
test_result $ok

fresh; ok=0
run 3; check "3 on a closed drawer" 0 || ok=1
test_result $ok

fresh; ok=0
run 1; check "1 opens drawer 1" 0 || ok=1
run 3; check "3 after 1" 1 || ok=1
run 4; check "4 after 1" 0 || ok=1
test_result $ok

fresh; ok=0
run 2; check "2 opens drawer 2" 0 || ok=1
run 4; check "4 after 2" 1 || ok=1
test_result $ok

fresh; ok=0
run 1; run 5; check "5 on an open drawer" 1 "Drawer 1 is Open" || ok=1
rm "$CASHDRAWER_DIR/drawer1.open"
run 5; check "5 once drawer 1 is shut" 0 "Drawer 1 is Closed" || ok=1
test_result $ok

fresh; ok=0
run 2; run 6; check "6 on an open drawer" 1 "Drawer 2 is Open" || ok=1
rm "$CASHDRAWER_DIR/drawer2.open"
run 6; check "6 once drawer 2 is shut" 0 "Drawer 2 is Closed" || ok=1
test_result $ok

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
