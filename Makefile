RUNNER = $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
PRELOAD = LD_PRELOAD=$(CURDIR)/stubs/ptymodem.so

build:
	gcc -shared -fPIC -o stubs/ptymodem.so stubs/ptymodem.c -ldl
	dotnet build tests -nologo -v q

test: build
	$(PRELOAD) mono $(RUNNER) tests/bin/Debug/net48/SOLTATRO.Tests.dll -noappdomain

run: build
	mono stubs/F31Device/bin/Debug/net48/F31Device.exe /dev/ttyUSB0 & \
	$(PRELOAD) mono src/bin/Debug/net48/SOLTATRO.exe; kill $$!

.PHONY: build test run
