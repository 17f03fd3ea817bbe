@rem Stand-in for FilmBrowser's real uninstall script, shipped in the package's updator folder.
@echo Uninstalling FilmBrowser
