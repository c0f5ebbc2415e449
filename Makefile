# Builds the three parts into bin/ with Mono's mcs, against the stand-ins in stubs/.
$(shell mkdir -p bin)
WMI = mcs -r:bin/System.Management.dll -out:$@

all: bin/BrightnessExample.exe bin/hcireset.exe bin/vistaclosehotkey.exe bin/libUser32.so

bin/System.Management.dll: stubs/System.Management/System.Management.cs
	mcs -target:library -out:$@ $<

bin/Brightness.dll: Brightness/src/Brightness.cs bin/System.Management.dll
	$(WMI) -target:library $<

bin/BrightnessExample.exe: Brightness/example/Example.cs bin/Brightness.dll
	mcs -r:bin/Brightness.dll -out:$@ $<

bin/hcireset.exe: hcireset/src/Program.cs bin/System.Management.dll
	$(WMI) $<

bin/vistaclosehotkey.exe: vistaclosehotkey/src/Program.cs
	mcs -r:System.Windows.Forms -out:$@ $<

bin/libUser32.so: stubs/user32/user32.c
	cc -shared -fPIC -o bin/libuser32.so $< -lX11 && ln -sf libuser32.so $@

test: all
	bash tests/run

.PHONY: all test
