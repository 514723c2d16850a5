#!/bin/bash
# Starts the server component wizard ([API_KEY] opens that saved subscription) with the stand-ins of
# stubs/: the HANA stand-in on PostgreSQL, the portal and service stand-ins, the DI API stand-in's data.
set -e
cd "$(dirname "$0")"
[ -f ServerComponent.Wizard/bin/Debug/net48/ServerComponent.Wizard.exe ] || dotnet build BackEnd.sln -nologo -v q
stubs/Sap.Data.Hana/start.sh
pgrep -f PortalStandIn.exe >/dev/null || (mono stubs/Portal/bin/Debug/net48/PortalStandIn.exe >/tmp/portal-stand-in.log 2>&1 &)
pgrep -f ServerComponentServiceStandIn.exe >/dev/null || (mono stubs/ServerComponentService/bin/Debug/net48/ServerComponentServiceStandIn.exe >/tmp/service-stand-in.log 2>&1 &)
pgrep -x tinyproxy >/dev/null || tinyproxy -c stubs/tinyproxy.conf 2>/dev/null
sed "s/MACHINE_NAME/$(hostname)/" stubs/wizard.config > ServerComponent.Wizard/bin/Debug/net48/ServerComponent.Wizard.exe.config
MONO_IOMAP=all exec mono ServerComponent.Wizard/bin/Debug/net48/ServerComponent.Wizard.exe "$@"
