SRC = $(shell find src -name '*.cs')

all: bin/WallShuffle.exe bin/WallShuffle.png bin/config.ini

bin/WallShuffle.exe: $(SRC)
	mkdir -p bin
	mcs -target:winexe -out:$@ -pkg:gtk-sharp-2.0 -r:Mono.Posix $(SRC)

# A bin/config.ini that the program saved stays, unless the shipped one is newer.
bin/%: src/%
	mkdir -p bin
	cp $< $@

bin/tests.dll: bin/WallShuffle.exe $(wildcard tests/*.cs)
	mcs -target:library -out:$@ -pkg:gtk-sharp-2.0 -pkg:nunit -r:Mono.Posix -r:bin/WallShuffle.exe $(wildcard tests/*.cs)

test: all bin/tests.dll
	xvfb-run -a nunit-console -nologo -noshadow -nothread -noresult bin/tests.dll

# make run ARGS=-m starts hidden.
run: all
	cd bin && PATH="$(CURDIR)/stubs:$$PATH" mono WallShuffle.exe $(ARGS)

clean:
	rm -rf bin

.PHONY: all test run clean
