-- Start script of the GameRoot tests: counts the updates and keeps what C# hands to Lua.
frames = 0
function Update(dt)
    frames = frames + 1
    if ResourceMgr and not ready then
        ResourceMgr.GetInstance():InitUnity3dPath()
        ready = true
    end
end
function OnSDKMessage(js) sdk = js end
FenvebexChatSDKHandler = { Callback = function(type, js) chat = js end }
