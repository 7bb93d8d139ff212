using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Diagnosis.Model
{
    /// <summary>
    /// Memory snapshots of a Lua state: every table, function, userdata and thread reachable from
    /// _G and the registry, one line each ("type&lt;TAB&gt;address&lt;TAB&gt;first path"), written to a
    /// file named &lt;name&gt;-&lt;time&gt;.txt; a comparison lists what the later snapshot holds and the
    /// earlier one does not.
    /// </summary>
    public class LuaDiagnosisModel
    {
        private const string SnapshotScript = @"
local seen, lines, limit = {}, {}, ...
local function walk(v, path)
  local t = type(v)
  if t ~= 'table' and t ~= 'function' and t ~= 'userdata' and t ~= 'thread' then return end
  if seen[v] or (limit >= 0 and #lines >= limit) then return end
  seen[v] = true
  lines[#lines + 1] = t .. '\t' .. tostring(v):gsub('^%w+: ', '') .. '\t' .. path
  if t == 'table' then
    for k, val in next, v do
      local name = type(k) == 'string' and k or ('[' .. tostring(k) .. ']')
      walk(k, path .. '.(key)')
      walk(val, path .. '.' .. name)
    end
    local mt = getmetatable(v)
    if mt then walk(mt, path .. '.(metatable)') end
  elseif t == 'function' and debug and debug.getupvalue then
    local i = 1
    while true do
      local n, val = debug.getupvalue(v, i)
      if not n then break end
      walk(val, path .. '.(upvalue ' .. n .. ')')
      i = i + 1
    end
  end
end
walk(_G, '_G')
if debug and debug.getregistry then walk(debug.getregistry(), '(registry)') end
return table.concat(lines, '\n')";

        private readonly LuaNet.NLua lua;

        public LuaDiagnosisModel(LuaNet.NLua lua)
        {
            this.lua = lua;
        }

        /// <summary>
        /// Writes a snapshot of at most maxCount objects (-1: all) and gives the file's path.
        /// </summary>
        public string DumpMemorySnapshot(string directory, string name, int maxCount, string baseFile, string compareFile)
        {
            var chunk = lua.DoString("return (function(...) " + SnapshotScript + " end)(" + maxCount + ")");
            return Write(directory, name, chunk != null && chunk.Length > 0 ? Convert.ToString(chunk[0]) : string.Empty);
        }

        /// <summary>
        /// Writes the objects of compareFile whose address baseFile lacks (at most maxCount, -1: all).
        /// </summary>
        public string DumpMemorySnapshotComparedFile(string directory, string name, int maxCount, string baseFile, string compareFile)
        {
            var known = new HashSet<string>(File.ReadAllLines(baseFile).Select(Address));
            var added = File.ReadAllLines(compareFile).Where(l => !known.Contains(Address(l)));
            if (maxCount >= 0)
                added = added.Take(maxCount);
            return Write(directory, name, string.Join("\n", added));
        }

        private static string Address(string line)
        {
            var parts = line.Split('\t');
            return parts.Length > 1 ? parts[1] : line;
        }

        private static string Write(string directory, string name, string text)
        {
            Directory.CreateDirectory(directory);
            var path = Path.Combine(directory, (string.IsNullOrEmpty(name) ? "Snapshot" : name) + "-" + DateTime.Now.ToString(CNCDataSource.DateTimeFormat) + ".txt");
            File.WriteAllText(path, text);
            return path;
        }
    }
}
