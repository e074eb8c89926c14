#!/usr/bin/env bash
# Starts ./run.sh and tries each job of ../shared/JOBS.md with curl, posting back as a browser does.
cd "$(dirname "$0")/.."
setsid ./run.sh > run.log 2>&1 &
server=$!
trap 'kill -- -$server' EXIT
url=http://127.0.0.1:8080/Default.aspx
form='RadGrid1$Form$'
types='value="h">Hard</option>.*value="m">Medium</option>.*value="e">Easy</option>'
db=src/App_Data/Tasks.db
pass=0 fail=0
for i in $(seq 300); do page=$(curl -sf $url | tr -d "\n") && [ "$page" ] && break; sleep 1; done

# Posts every hidden field of the last answer, the event target and argument, and the other fields given.
post() {
  local fields=(--data-urlencode "__EVENTTARGET=$1" --data-urlencode "__EVENTARGUMENT=$2") name value
  shift 2
  while read -r name value; do fields+=(--data-urlencode "$name=$value"); done < <(
    grep -o 'type="hidden" name="__[A-Z]*" id="[^"]*" value="[^"]*"' <<< "$page" | grep -v '__EVENT[TA]' |
      sed 's/.*name="\([^"]*\)".*value="\([^"]*\)"/\1 \2/')
  for value; do fields+=(--data-urlencode "$value"); done
  page=$(curl -s "${fields[@]}" $url | tr -d '\n')
}
has() { grep -Eq "$1" <<< "$page"; }
check() { if [ $? = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "failed: $1"; fi; }

[ "$(grep -o '>Edit</a>' <<< "$page" | wc -l)" = 3 ] && has 'Fix &lt;b&gt;bold&lt;/b&gt; &amp; italics' &&
  has 'Add new record' && has Refresh && ! has ddlWorkTypes
check "Open the page"

sqlite3 $db "INSERT INTO Tasks (Title) VALUES ('Added before refresh')"
post RadGrid1 'RebindGrid$'
has 'Added before refresh'
check "Refresh with no form"

post RadGrid1 'Edit$1'
has 'italics</td></tr><tr><td colspan="9">.*ddlWorkTypes.*Call the client' &&
  has "$types" && has 'workTypeListBox"[^<]*</select>' && has 'workTypeListBoxID"[^<]*</select>'
check "Edit a task"

post '' '' "${form}ddlWorkTypes=m" "${form}btnAddWorkType=Add work type"
post '' '' "${form}ddlWorkTypes=e" "${form}btnAddWorkType=Add work type"
has 'workTypeListBox"[^<]*<option value="Medium">Medium</option>[^<]*<option value="Easy">Easy' &&
  has 'workTypeListBoxID"[^<]*<option value="m">m</option>[^<]*<option value="e">e' &&
  has "$types"
check "Add work types"

post '' '' "${form}ddlWorkTypes=e" "${form}btnAddWorkType=Add work type"
[ "$(grep -o '<option' <<< "$page" | wc -l)" = 7 ]
check "Add with no new choice"

sqlite3 $db "INSERT INTO Tasks (Title) VALUES ('Added before cancel')"
post '' '' "${form}ddlWorkTypes=e" "${form}btnCancel=Cancel"
! has ddlWorkTypes && has 'Added before cancel'
check "Cancel"

post RadGrid1 'InitInsert$'
has 'ddlWorkTypes.*Write the report' && ! has '>Edit</a>'
check "Add new record"

post RadGrid1 'RebindGrid$'
has 'ddlWorkTypes.*Write the report'
check "Refresh with the insert form open"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
