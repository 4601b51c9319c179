-- The game's start script for the example player: boots as the game would and prints each result.
-- After 30 frames it restarts the game once, which runs this script again in a fresh Lua state.
local restarts = ExtHttp.GetInstance().m_restartcount
print("boot after restarts", restarts)
local res = ResourceMgr.GetInstance()
res:InitUnity3dPath()
print("bundle path", res:getAssetbundlePath())

CSAudioMgr.LoadConfig()
CSAudioMgr.PlayBgm("bgm_a")
print("bgm", CSAudioMgr.GetCurBgmName(), "handlers", #CSAudioMgr.GetHandlersByName("bgm_a"))

CSKingdomGroupMgr.InitKindomKeyMap({{1, 2}})
CSKingdomGroupMgr.SetSize(7200, 7200, 0, 14399, 0, 7199)
CSKingdomGroupMgr.Init({}, {{x = 0, y = 0}, {x = 7200, y = 0}})
print("server position", CSKingdomGroupMgr.LocalToServerPos(9000, 100))

FogSystem.InitFogSystem(4, "", nil)
FogSystem.OpenFog(1, 1)
print("fog tiles", FogSystem.FogNumber, "fog at 1,1", FogSystem.HasFogAt(1, 1, false))

local formation = res:Instantiate("Formation")
Formation.InitFormationS(formation, "pike,bow,horse", {r = 1, g = 1, b = 1, a = 1}, "")
Formation.InitPositionS(formation, {x = 10, y = 20}, {x = 10, y = 30})
local shown = Formation.GetShowPositionS(formation)
print("formation at", shown.x, shown.z, "rows", formation:GetComponent(Formation).max_row_number)

LocalPushNotification.addLocalNotification("Harvest", "Your farms are full", 3600, false)
LocalPushNotification.callHide()
print("notification queued")

function PlayAmbientSfx(types)
    print("ambient", types)
end

local pending = false
function Fetch(url)
    pending = true
    local function reply(r)
        print("http", r.StatusCode, r:GetResponseText())
        pending = false
    end
    HTTPRequest(url, "GET", 5000, reply, reply):Start()
end

local frames = 0
function Update(dt)
    frames = frames + 1
    if not pending and frames >= 30 then
        print("bgm playing after", frames, "frames:", CSAudioMgr.GetCurBgmName())
        if restarts > 0 then quit = true else Unity3dUtils.RestartGame() end
    end
end
