#!/usr/bin/env python3
"""Rewrites the block of files left out of a project's build.

usage: build/exclusions.py PROJECT.csproj [...]

Builds the project with every file of its folder in, takes out each file the compiler
reports an error in (with the first error as its one-line reason), and builds again
until the project compiles.  Lines between <!-- out:begin --> and <!-- out:end --> are
rewritten; other Compile Remove lines (kept by hand, with their reasons) stay.  Building with
-p:AllIn=true leaves the block out, so that every file's own errors show."""
import os, re, subprocess, sys

ERR = re.compile(r"^(.*?\.cs)\((\d+),\d+\): error (CS\d+): (.*?) \[(.*)\]$")
ORDER = ["CS0246", "CS0234", "CS0103", "CS0117", "CS1061", "CS0115", "CS0535"]

def reason(code, msg):
    m = re.match(r"The type or namespace name '([^']+)'", msg)
    if m:
        msg = "needs " + m.group(1)
    return (code + " " + msg).replace("--", "-")[:110]

def build(proj):
    out = subprocess.run(["dotnet", "build", proj, "-nologo", "-v:q", "-clp:NoSummary", "-p:RunAnalyzers=false"],
                         capture_output=True, text=True).stdout
    errs, other = {}, []
    for line in out.splitlines():
        m = ERR.match(line.strip())
        if m and os.path.abspath(m.group(5)) == os.path.abspath(proj):
            errs.setdefault(os.path.abspath(m.group(1)), []).append((m.group(3), m.group(4)))
        elif " error " in line and "warning" not in line:
            other.append(line.strip())
    return errs, other

def write(proj, text, out):
    lines = "".join('    <Compile Remove="%s" /> <!-- %s -->\n' % (p, r) for p, r in sorted(out.items()))
    lines = "  <ItemGroup Condition=\"'$(AllIn)' != 'true'\">\n" + lines + "  </ItemGroup>\n" if out else ""
    text = re.sub(r"(<!-- out:begin[^\n]*\n).*?(  <!-- out:end -->)", lambda m: m.group(1) + lines + m.group(2), text, flags=re.S)
    open(proj, "w").write(text)
    return text

def readme():
    """The README ends with the files still out of the build, taken from the three project files."""
    top = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..")
    rows = []
    for proj in ["002_GarbeNo/GarbeNo.csproj", "001_App/Designer.csproj", "003_App/Updater.csproj"]:
        found = re.findall(r'<Compile Remove="([^"]+)" /> <!-- (.*?) -->', open(os.path.join(top, proj)).read())
        rows.append("\n%s (%d files out):\n" % (os.path.dirname(proj), len(found)))
        rows += ["- `%s`: %s\n" % (f, r) for f, r in found]
    path = os.path.join(top, "README.md")
    text = open(path).read()
    text = re.sub(r"(<!-- out:begin -->\n).*?(<!-- out:end -->)", lambda m: m.group(1) + "".join(rows) + m.group(2), text, flags=re.S)
    open(path, "w").write(text)

for proj in sys.argv[1:]:
    base = os.path.dirname(os.path.abspath(proj))
    original = open(proj).read()
    text = write(proj, original, {})
    out = {}
    while True:
        errs, other = build(proj)
        if other and not errs:
            # A project this one references does not build: its own errors can't be seen.
            open(proj, "w").write(original)
            for line in other[:5]:
                print(line)
            sys.exit("%s: left as it was, a reference does not build" % proj)
        if not errs:
            break
        for path, es in errs.items():
            es.sort(key=lambda e: ORDER.index(e[0]) if e[0] in ORDER else len(ORDER))
            rel = os.path.relpath(path, base)
            if rel.startswith(".."):
                continue
            out[rel] = reason(*es[0])
        text = write(proj, text, out)
        print("%s: %d files out" % (proj, len(out)), flush=True)
    for line in other[:20]:
        print(line)
    print("%s: %d files out, %d other errors" % (proj, len(out), len(other)))
readme()
