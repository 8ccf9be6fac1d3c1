# Builds FSTransparency.exe and, beside it, the gdi32 stand-in from stubs/ with its dllmap.
build:
	xbuild /nologo /verbosity:minimal FSTransparency.csproj
	gcc -shared -fPIC -o bin/libgdi32stub.so stubs/gdi32.c `pkg-config --cflags --libs cairo`
	cp stubs/FSTransparency.exe.config bin/

# The tests need an X display for the forms; xvfb-run gives them one. HOME is a fresh folder so
# that no earlier run's file dialog settings are read.
check: build
	xbuild /nologo /verbosity:minimal tests/FSTransparency.Tests.csproj
	rm -rf bin/home
	HOME=$(CURDIR)/bin/home timeout 900 xvfb-run -a nunit-console -nologo -noshadow -noresult bin/FSTransparency.Tests.dll

run: build
	$(if $(DISPLAY),,xvfb-run -a) mono bin/FSTransparency.exe

.PHONY: build check run
