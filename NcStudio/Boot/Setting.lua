-- Boot settings. Phoenix.G.Setting (__Setting) already holds the folders: BootDir,
-- DefaultConfigDir, OEMConfigDir, ActiveConfigDir, AddInsDir, MachineDir, PmtDir, DAC.
local s = Phoenix.G.Setting

-- 0: metric, 1: imperial (inch) display
s.UnitSystem = 0

-- Valve process library: the user's file, and the factory default read when it is missing
s.ValveLibXML = s.ActiveConfigDir .. "/ValveLib.xml"
s.DefaultValveLibXML = s.DefaultConfigDir .. "/ValveLib.xml"

-- Custom flow actions (key spelt as the code reads it)
s.CustomFowActionLibXML = s.ActiveConfigDir .. "/CustomFlowActionLib.xml"
s.DefaultActionLibXML = s.DefaultConfigDir .. "/CustomFlowActionLib.xml"

-- Handwheel models (Handset.Initialize reads these globals): HandsetSelect lists the model names,
-- Handset = { { Name, Version, ButtonCodeMap, LEDCodeMap, FunctionMap }, ... }; none in this sample
HandsetSelect = HandsetSelect or {}
Handset = Handset or {}
